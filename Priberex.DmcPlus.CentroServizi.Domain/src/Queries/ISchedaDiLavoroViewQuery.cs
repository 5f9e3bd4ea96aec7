/*
 * SchedaDiLavoro listings: the day's grouped summaries, a single summary, a paged archive, and id
 * or code lists filtered by NodaTime LocalDate or Centro. There is also an average yearly
 * Kilometri figure per vehicle.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Core.Queries;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryParameters;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface ISchedaDiLavoroViewQuery
{
    /// <summary>
    /// The only read needing Centro, ConfigurazioneCentro and Addetto together, and the only one
    /// returning a QueryResult rather than a paged or plain list.
    /// </summary>
    Task<QueryResult<GruppoRiepiloghiSchedaDiLavoroQueryModel>> SchedeDiLavoroDelGiornoAsync(
        Centro centro,
        ConfigurazioneCentro configurazioneCentro,
        Addetto addetto,
        GruppoRiepiloghiSchedaDiLavoroQueryParameters parameters);

    Task<Maybe<RiepilogoSchedaDiLavoroQueryModel>> SchedaDiLavoroAsync(Identity id);

    Task<PagedQueryResult<ArchivioQueryModel>> ListaArchivioAsync(Centro centro, ArchivioQueryParameters parameters);

    /// <summary>
    /// Returns strings rather than Identity values, unlike the Ids methods below, and is keyed only
    /// by a LocalDate.
    /// </summary>
    Task<IEnumerable<string>> ListaIdentificativiSchedeDiLavoroTerminate(LocalDate date);

    /// <summary>
    /// Maybe lets the read return no Kilometri value for a vehicle.
    /// </summary>
    Task<Maybe<Kilometri>> ChilometriMediAnnuiBasatiSuUltimiDueAnniVeicoloAsync(Identity idVeicolo);

    /// <summary>
    /// Both this read and IdsSchedeInStatoInseritoPerData take a LocalDate; this one is also scoped
    /// by Centro.
    /// </summary>
    Task<IEnumerable<Identity>> IdsSchedeNonLightAPartireDalGiornoCorrenteInStatoInserito(Centro centro, LocalDate dataRiferimento);

    Task<IEnumerable<Identity>> IdsSchedeLightInStatoDaFare(Centro centro);

    Task<IEnumerable<Identity>> IdsSchedeInStatoInseritoPerData(LocalDate dataRiferimento);
}
