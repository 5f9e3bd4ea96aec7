using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Carries only the mileage of one check, and whether it was validated, with its Id and
/// IdSchedaDiLavoro.
/// </summary>
public class MasterCheckChilometraggioPerSyncQueryModel
{
    public Guid Id { get; set; }
    public Guid IdSchedaDiLavoro { get; set; }
    public int? Chilometraggio { get; set; }
    public bool ChilometraggioValidato { get; set; }
}
