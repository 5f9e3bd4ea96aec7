/*
 * Immutable set of boolean switches for one centro, keyed by its own Id and by the IdCentro it
 * refers to; every flag is false unless set at initialization.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public sealed class ConfigurazioneCentroView
{
	public Identity Id { get; init; } = Identity.Empty;
	public Identity IdCentro { get; init; } = Identity.Empty;
	public bool NascondiPrezziNelMasterCheck { get; init; }
	public bool UsaVersioneLight { get; init; }
	public bool ApriMasterCheckDopoSpostamentoInVeicoliDaFare { get; init; }
	public bool MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento { get; init; }
}
