/*
 * Unit tests with no database for the query-side lookups and the master check query model: unknown
 * codes give each enum's fallback, known tyre-position codes come back unchanged, and a yes/no
 * control stores values without getting an outcome.
 */
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;
using Xunit;

namespace Priberex.DmcPlus.Tests;

/// <summary>
/// The contract lookups turn the stored codes into the enums the master check screens show; a
/// code they do not know must give the fallback value their comments name.
/// </summary>
public class ContractsTests
{
    [Fact]
    public void Un_codice_sconosciuto_da_il_valore_di_ripiego()
    {
        Assert.Equal(PosizionePneumatico.Unknown, PosizionePneumaticoModelLookUp.Parse("ZZ"));
        Assert.Equal(PosizioneLampada.Unknown, PosizioneLampadaModelLookUp.Parse("ZZ"));
        // Unlike the other lookups, the brake-type one falls back to Disco rather than to an
        // Unknown member.
        Assert.Equal(TipologiaFreno.Disco, TipologiaFrenoLookUp.Parse("ZZ"));
        Assert.Equal(TipoEsitoControlloMasterCheckQueryModel.Unknown, TipoEsitoControlloMasterCheckQueryModelLookUp.Parse("ZZ"));
        Assert.Equal(TipologiaVeicolo.Unknown, TipologiaVeicoloLookUp.Parse("ZZ"));
        Assert.Equal(RispostaProblemaRilevato.Unknown, RispostaProblemaRilevatoLookUp.Parse("ZZ"));
        Assert.Equal(CategoriaPneumatico.Unknown, CategoriaPneumaticoLookUp.Parse("ZZ"));
    }

    [Theory]
    [InlineData("PSE")]
    [InlineData("PDI")]
    [InlineData("A")]
    public void La_posizione_pneumatico_torna_al_suo_codice(string codice)
    {
        Assert.Equal(codice, PosizionePneumaticoModelLookUp.GetString(PosizionePneumaticoModelLookUp.Parse(codice)));
    }

    [Fact]
    public void Un_controllo_si_no_tiene_ogni_valore_aggiunto_e_resta_senza_risposta()
    {
        var controllo = new ControlloMasterCheckQueryModel { MostraPulsantiSiNo = true };
        // The service is built with a callback that does nothing.
        var json = new JsonSerializerService(_ => { });

        controllo.AddValueToDictionary("MIS-E", 4, json);
        controllo.AddValueToDictionary("MIS-I", 5, json);

        // The three results are compared as one tuple so that a failure shows them all; TipoEsito
        // must still be Unknown after two values are added.
        Assert.Equal((TipoEsitoControlloMasterCheckQueryModel.Unknown, 4, 5),
            (controllo.Esito.TipoEsito, controllo.GetDictionaryValue<int>("MIS-E"), controllo.GetDictionaryValue<int>("MIS-I")));
    }
}
