/*
 * Holds a business customer's referent: role, first and last name, mobile, phone and email, all as
 * plain strings.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

using NodaTime;

public class ReferenteClienteB2B
{
    public string Ruolo { get; set; }

    public string Nome { get; set; }

    public string Cognome { get; set; }

    public string Cellulare { get; set; }

    public string Telefono { get; set; }

    public string Email { get; set; }
}
