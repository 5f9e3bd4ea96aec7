namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Number of attachments of one aggregate, named by its type and id.
/// </summary>
public record RiepilogoAllegatiPerAggregate(string AggregateType, Guid AggregateId, int NumeroAllegati);
