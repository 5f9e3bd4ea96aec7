/*
 * Export shape pairing a centro's code and name with a list of addetti, each reduced to a name and
 * a role.
 */
using System.Collections.Generic;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ExportAddettiCentroView
{
	/// <summary>
	/// No initializers here, so Id keeps its default value and the strings and the Addetti list
	/// stay null unless set.
	/// </summary>
	public Identity Id { get; init; }
	public string CodiceCentro { get; init; }
	public string NomeCentro { get; init; }
	public List<ExportAddettoView> Addetti { get; init; }
}

public class ExportAddettoView
{
	public string Nominativo { get; init; }
	public string Ruolo { get; init; }
}
