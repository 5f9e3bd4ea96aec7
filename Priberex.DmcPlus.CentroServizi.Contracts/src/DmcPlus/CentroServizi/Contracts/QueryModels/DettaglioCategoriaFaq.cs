/*
 * Immutable record with an id, a name, and the background and text colour strings.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record DettaglioCategoriaFaq(Guid Id, string Nome, string ColoreSfondo, string ColoreTesto);
