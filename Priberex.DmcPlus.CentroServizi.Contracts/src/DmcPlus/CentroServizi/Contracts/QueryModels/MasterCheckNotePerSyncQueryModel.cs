/*
 * Carries one master check's note text keyed by its id and its work sheet id.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class MasterCheckNotePerSyncQueryModel
{
    public Guid Id { get; set; }
    public Guid IdSchedaDiLavoro { get; set; }
    public string Note { get; set; }
}
