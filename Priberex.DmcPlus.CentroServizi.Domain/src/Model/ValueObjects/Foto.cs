/*
 * Holds a photo as a single string value, with no validation in Parse or in the constructor.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class Foto : ValueObject<Foto>
{
    [JsonInclude] public string Valore { get; private set; }
	
    [Obsolete]
    public Foto(string valore)
    {
        Valore = valore;
    }
	
    public static Foto Empty => new(string.Empty);
	
    public static Foto Parse(string valore) => new(valore);

    /// <summary>
    /// Null, empty or whitespace input gives Nothing; any other string is kept untrimmed, so " a "
    /// stays " a ".
    /// </summary>
    public static Maybe<Foto> ParseFromNullable(string? valore)
    {
        if (string.IsNullOrWhiteSpace(valore))
        {
            return new Nothing<Foto>();
        }

        return new Foto(valore).ToMaybe();
    }
}
