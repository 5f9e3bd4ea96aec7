/*
 * Models a speed index as one of a fixed set of string values exposed as static properties. The
 * static constructor gathers those properties by reflection, and ParseFromNullable searches the
 * gathered set. Adding another public static IndiceVelocita property is therefore enough to make
 * it parseable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.Reflection;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class IndiceVelocita : ValueObject<IndiceVelocita>
{
	private static readonly IEnumerable<IndiceVelocita> valoriPossibili;

	public static IEnumerable<IndiceVelocita> ValoriPossibili => valoriPossibili;

	/// <summary>
	/// Inizializza la lista vuota.
	///	Percorre le proprietà dell'attuale classe per verificare quelle di tipo IndiceVelocita e popolare la lista con i valori disponibili.
	/// </summary>
	static IndiceVelocita()
	{
		valoriPossibili = Enumerable.Empty<IndiceVelocita>();

		if (valoriPossibili.Any())
		{
			return;
		}

		// Only properties typed exactly IndiceVelocita pass the filter, so ValoriPossibili is
		// excluded. Select is deferred, so each enumeration reads the getters again, and every
		// getter builds a new instance.
		valoriPossibili = typeof(IndiceVelocita)
			.GetProperties(BindingFlags.Public | BindingFlags.Static)
			.Where(p => p.PropertyType == typeof(IndiceVelocita))
			.ToList()
			.Select(p => p.GetValue(null) as IndiceVelocita);
	}

	public static IndiceVelocita Q => new("Q");
	public static IndiceVelocita R => new("R");
	public static IndiceVelocita S => new("S");
	public static IndiceVelocita T => new("T");
	public static IndiceVelocita U => new("U");
	public static IndiceVelocita H => new("H");
	public static IndiceVelocita V => new("V");
	public static IndiceVelocita ZR => new("ZR");
	public static IndiceVelocita W => new("W");
	public static IndiceVelocita Y => new("Y");
	
	[JsonInclude] public string Valore { get; private set; }
		
	[Obsolete]
	public IndiceVelocita() : this(string.Empty)
	{
		
	}
	
	private IndiceVelocita(string valore)
	{
		Valore = valore;
	}

	public static Maybe<IndiceVelocita> ParseFromNullable(string? valore)
	{
		if (string.IsNullOrWhiteSpace(valore))
		{
			return new Nothing<IndiceVelocita>();
		}

		// Matching ignores case but not spaces: "zr" finds ZR, while " zr" finds nothing. A miss
		// makes FirstOrDefault return null, so the ?? falls back to Nothing.
		var indiceTrovato = valoriPossibili.FirstOrDefault(x => valore.Equals(x.Valore, StringComparison.InvariantCultureIgnoreCase))?.ToMaybe();

		return indiceTrovato ?? new Nothing<IndiceVelocita>();
	}
}
