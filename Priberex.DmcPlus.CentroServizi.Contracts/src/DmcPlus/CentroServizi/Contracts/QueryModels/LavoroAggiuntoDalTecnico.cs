/*
 * Adds no members, so entries differ from other work items only by type.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
#pragma warning disable

    public class LavoroAggiuntoDalTecnico : LavoroBase
    {
    }
}
