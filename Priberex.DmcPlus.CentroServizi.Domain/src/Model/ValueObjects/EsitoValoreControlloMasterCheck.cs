/*
 * Wraps the optional textual value recorded for a master-check item, turning the given string into
 * a Maybe through ToMaybe.
 */
using System;
using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class EsitoValoreControlloMasterCheck : ValueObject<EsitoValoreControlloMasterCheck>
{
	[Obsolete]
	public EsitoValoreControlloMasterCheck() : this(string.Empty)
	{
	
	}
	
	[JsonInclude] public Maybe<string> Valore { get; private set; } = new Nothing<string>();

	public EsitoValoreControlloMasterCheck(string valore)
	{
		Valore = valore.ToMaybe();
	}
}
