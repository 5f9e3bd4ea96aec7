/*
 * Immutable record that pairs raw content bytes with a file name and a content type.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

/// <summary>
/// Record equality compares Contenuto by array reference, not byte by byte.
/// </summary>
public record DettaglioAllegato(byte[] Contenuto, string NomeFile, string ContentType);
