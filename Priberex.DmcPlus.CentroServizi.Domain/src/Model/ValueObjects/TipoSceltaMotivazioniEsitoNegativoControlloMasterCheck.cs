/*
 * Says whether the reasons for a negative outcome allow one choice or several. Two fixed values
 * carry a code and a description, Parse maps codes case-insensitively, ToString localizes by
 * description, and Codice drives equality.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Resources;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck : ValueObject<TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck>
{
    public static TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck Singola => new("S", "Singola");
    public static TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck Multipla => new("M", "Multipla");

    [JsonInclude]
    public string Codice { get; private set; }

    [JsonInclude]
    public string Descrizione { get; private set; }

    [Obsolete]
    public TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck()
        : this(string.Empty, string.Empty)
    {
    }

    private TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck(string codice, string descrizione)
    {
        Codice = codice;
        Descrizione = descrizione;
    }

    public override string ToString()
    {
        // The description is the resource key. A missing key yields null.
        return TipoSceltaMotivazioneEsitoNegativoControlloMasterCheck.ResourceManager.GetString(Descrizione);
    }

    public static TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck Parse(string codice)
    {
        if (codice.Equals(Singola.Codice, StringComparison.InvariantCultureIgnoreCase)) return Singola;
        if (codice.Equals(Multipla.Codice, StringComparison.InvariantCultureIgnoreCase)) return Multipla;

        // Unlike TipoRispostaProblemaRilevato there is no fallback: any code other than "S" or
        // "M", ignoring case, throws.
        throw new NotSupportedException();
    }

    protected override Func<System.Reflection.PropertyInfo, bool> FilterComparisonProperties()
    {
        // Equality looks at Codice alone.
        return pi => pi.Name == nameof(Codice);
    }
}
