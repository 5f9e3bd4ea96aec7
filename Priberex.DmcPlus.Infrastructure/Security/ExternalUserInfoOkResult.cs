namespace Priberex.DmcPlus.Infrastructure.Security;

/// <summary>
/// Body of the external sign-in service's login and user-info answers, read with default
/// System.Text.Json options, so the JSON names are these property names, case-sensitive:
/// {"Code":"200","Profilo":"AMMINISTRATORE","Dati":[{"CodiceAd":"C001","RagioneSociale":"..."}]}.
/// Code "202" or "203" means the user is unknown.
/// </summary>
public class ExternalUserInfoOkResult
{
    public string Code { get; set; } = string.Empty;
    public string Profilo { get; set; } = string.Empty;

    /// <summary>
    /// The centres the user may manage.
    /// </summary>
    public List<DatoCentro> Dati { get; set; } = new List<DatoCentro>();

    public class DatoCentro
    {
        public string CodiceAd { get; set; } = string.Empty;
        public string RagioneSociale { get; set; } = string.Empty;
    }
}
