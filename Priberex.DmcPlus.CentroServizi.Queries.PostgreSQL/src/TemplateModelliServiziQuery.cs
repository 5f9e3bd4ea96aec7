/*
 * Declares an empty public query class with no members.
 */
namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class TemplateModelliServiziQuery
{
}
