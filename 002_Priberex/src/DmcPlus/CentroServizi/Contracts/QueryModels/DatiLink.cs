namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    /// <summary>
    /// Being a record, two links with equal Url and Descrizione compare equal.
    /// </summary>
    public record DatiLink(
        string Url,
        string Descrizione);
}
