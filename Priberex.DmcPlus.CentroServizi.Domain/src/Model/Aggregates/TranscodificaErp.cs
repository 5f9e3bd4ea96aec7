/*
 * An aggregate that pairs ValoreErp with ValoreDmc for a given NomeErp and TipoDato.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public sealed class TranscodificaErp : AggregateRoot
{
    #region Constructors
    /// <summary>
    /// This is the only constructor and it is private; no member changes the four values after
    /// construction.
    /// </summary>
    private TranscodificaErp(Identity id, string nomeErp, string tipoDato, string valoreErp, string valoreDmc) : base(id)
    {
        NomeErp = nomeErp;
        TipoDato = tipoDato;
        ValoreErp = valoreErp;
        ValoreDmc = valoreDmc;
    }
    #endregion

    public string NomeErp { get; private set; }
    public string TipoDato { get; private set; }
    public string ValoreErp { get; private set; }
    public string ValoreDmc { get; private set; }
}
