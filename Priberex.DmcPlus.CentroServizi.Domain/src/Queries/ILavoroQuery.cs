namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

/// <summary>
/// Query over the jobs (Lavoro); it adds nothing to the base query.
/// </summary>
public interface ILavoroQuery
{
}
