using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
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
}
