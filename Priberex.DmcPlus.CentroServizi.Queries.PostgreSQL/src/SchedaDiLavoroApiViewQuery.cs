/*
 * Loads one work-sheet view row and maps it to the API summary model, looking it up by identity or
 * by an external CRM or ERP code within a centre. Each lookup builds an EF query from the base
 * class, takes the first match, and returns Nothing when no row matches, otherwise the wrapped
 * Projection result. The external-code lookups serialize the code to JSON and test it against a
 * JSON column, so the injected serializer must write the shape stored there.
 */
using System.Linq.Expressions;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class SchedaDiLavoroApiViewQuery : EFQuery<SchedaDiLavoroApiView>, ISchedaDiLavoroApiViewQuery
{
  /// <summary>
  /// Used only to turn external codes into JSON fragments for the containment tests.
  /// </summary>
  private readonly IJsonSerializerService jsonSerializerService;
  public SchedaDiLavoroApiViewQuery(IDbContextAccess dbContextAccess, IJsonSerializerService jsonSerializerService) : base(dbContextAccess)
  {
    this.jsonSerializerService = jsonSerializerService;
  }

  public async Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroAsync(Identity id, bool includeSoftDeleted = false)
  {
    var query = BuildQuery().Where(x => x.Id == id);
    // Soft-deleted rows are filtered out unless includeSoftDeleted is true.
    if (!includeSoftDeleted)
      query = query.Where(x => !x.Deleted);
    // If several rows match, only the first is taken; a null result becomes Nothing.
    var schedaDiLavoroApiView = await query.FirstOrDefaultAsync();
    return schedaDiLavoroApiView == null ? new Nothing<RiepilogoSchedaDiLavoroApiQueryModel>() : Projection(schedaDiLavoroApiView).ToMaybe();
  }

  /// <summary>
  /// Starts from BuildBaseQuery and adds no Deleted filter, so a soft-deleted sheet can be
  /// returned.
  /// </summary>
  public async Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroByCrmIdAsync(Centro centro, CodiceEsterno crmId)
  {
    // The code is wrapped in a Maybe before serializing, and EF.Functions.JsonContains then checks
    // that CodiceCrm contains this JSON fragment.
    var condition = jsonSerializerService.Serialize(crmId.ToMaybe());
    var schedaDiLavoroApiView = await BuildBaseQuery().Where(e =>
     EF.Functions.JsonContains(e.CodiceCrm, condition) &&
    e.IdCentro == centro.Id).FirstOrDefaultAsync();
    return schedaDiLavoroApiView == null ? new Nothing<RiepilogoSchedaDiLavoroApiQueryModel>() : Projection(schedaDiLavoroApiView).ToMaybe();
  }

  /// <summary>
  /// Same as the CRM lookup, but matches against CodiceErp.
  /// </summary>
  public async Task<Maybe<RiepilogoSchedaDiLavoroApiQueryModel>> SchedaDiLavoroByErpIdAsync(Centro centro, CodiceEsterno erpId)
  {
    var condition = jsonSerializerService.Serialize(erpId.ToMaybe());
    var schedaDiLavoroApiView = await BuildBaseQuery().Where(e =>
     EF.Functions.JsonContains(e.CodiceErp, condition) &&
    e.IdCentro == centro.Id).FirstOrDefaultAsync();
    return schedaDiLavoroApiView == null ? new Nothing<RiepilogoSchedaDiLavoroApiQueryModel>() : Projection(schedaDiLavoroApiView).ToMaybe();
  }

  /// <summary>
  /// Unwraps optional values to nullables. DataProssimaRevisione keeps only year and month, so day
  /// 17 becomes day 1. Appointment and return dates add an optional time, with 00:00 when it is
  /// absent, and set millisecond 1 and kind Utc. DataTermine gets kind Unspecified.
  /// </summary>
  private static RiepilogoSchedaDiLavoroApiQueryModel Projection(SchedaDiLavoroApiView schedaDiLavoroApiView) =>
    new(
      new Identificativo(schedaDiLavoroApiView.Id.Value, schedaDiLavoroApiView.CodiceCrm, schedaDiLavoroApiView.CodiceErp, schedaDiLavoroApiView.Version.ToString(), schedaDiLavoroApiView.CrmVersion, schedaDiLavoroApiView.ErpVersion),
      schedaDiLavoroApiView.IdCentro.Value,
      schedaDiLavoroApiView.IdCliente.Value,
      schedaDiLavoroApiView.IdVeicolo.Match(x => (Guid?)x.Value, () => null),
      schedaDiLavoroApiView.DataCreazione.ToDateTimeUtc(),
      schedaDiLavoroApiView.DataUltimaModifica.ToDateTimeUtc(),
      schedaDiLavoroApiView.Deleted,
      schedaDiLavoroApiView.DataCancellazione.Match(x => (DateTime?)x.ToDateTimeUtc(), () => null),
      schedaDiLavoroApiView.DataTermine?.ToDateTimeUnspecified(),
      schedaDiLavoroApiView.NoteInterne.Match(x => x.Valore, () => null),
      schedaDiLavoroApiView.NoteCliente.Match(x => x.Valore, () => null),
      schedaDiLavoroApiView.DataProssimaRevisione.Match<DateTime?>(d => new(d.Year, d.Month, 1), () => null),
      schedaDiLavoroApiView.KilometriAttuali.Match<int?>(x => x.Value, () => null),
      schedaDiLavoroApiView.NumeroChiave.Match(x => x, (string)null),
      schedaDiLavoroApiView.Appuntamento.Match(x => new Contracts.QueryModels.Appuntamento()
      {
        DataAppuntamento = new(x.DataAppuntamento.Year, x.DataAppuntamento.Month, x.DataAppuntamento.Day, x.OraAppuntamento.Match(a => a.Hour, 0), x.OraAppuntamento.Match(d => d.Minute, 0), 0, 1, DateTimeKind.Utc),
        DataRestituzione = x.DataRestituzione.Match(r => (DateTime?)new DateTime(r.Year, r.Month, r.Day, x.OraRestituzione.Match(k => k.Hour, 0), x.OraRestituzione.Match(l => l.Minute, 0), 0, 1, DateTimeKind.Utc), (DateTime?)null),
      }, (Contracts.QueryModels.Appuntamento)null),
      schedaDiLavoroApiView.Stato.Codice
    );

}
