/*
 * Single required-value flag, publicly readable but writable only from inside the class.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public class ValoreModelloControlloMasterCheckQueryModelcs
{
	public bool ValoreRichiesto { get; private set; }
}
