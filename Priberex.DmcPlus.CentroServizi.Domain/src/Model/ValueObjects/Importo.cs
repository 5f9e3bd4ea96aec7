/*
 * Represents a money amount as a decimal measure tagged with the euro symbol.
 */
using System;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Importo : UnitaMisura<decimal>
{
	public static Importo Zero => new(decimal.Zero);
	
	[Obsolete]
	public Importo() : this(decimal.Zero)
	{
	}

	private Importo(decimal valore) : base(valore, "€")
	{
	}
	
	public static Importo From(decimal valore) => new(valore);
	public static Importo FromNullable(decimal? valore) => valore.HasValue ? new(valore.Value) : Zero;
	
		
	/// <summary>
	/// A decimal? argument selects this overload: null yields Nothing here, whereas FromNullable
	/// turns null into Zero.
	/// </summary>
	public static Maybe<Importo> From(decimal? valore)
	{
		if (!valore.HasValue)
		{
			return new Nothing<Importo>();
		}
		
		return new Importo(valore.Value).ToMaybe();
	}
}
