/*
 * Groups the upload limits: the permitted extensions, the maximum bytes per file and how many
 * files may be loaded at once. The public constructor copies the given list into an ImmutableList,
 * so later changes to the caller's list do not reach it. The Obsolete constructor leaves an empty
 * list and both limits at zero.
 */
using Priberex.DddInfrastructure.Core;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ConfigurazioneFile : ValueObject<ConfigurazioneFile>
{
    [JsonInclude]
    public ImmutableList<string> EstensioniConsentite { get; private set; } = ImmutableList<string>.Empty;

    [JsonInclude]
    public int DimensioneMassimaSingoloFileByte { get; private set; }

    [JsonInclude]
    public int NumeroMassimoFileCaricatiContemporanemante { get; private set; }

    [Obsolete]
    public ConfigurazioneFile()
    {
    }

    public ConfigurazioneFile(List<string> estensioniConsentite, int dimensioneMassimaSingoloFileByte, int numeroMassimoFileCaricatiContemporanemante)
    {
        this.EstensioniConsentite = estensioniConsentite.ToImmutableList();
        this.DimensioneMassimaSingoloFileByte = dimensioneMassimaSingoloFileByte;
        this.NumeroMassimoFileCaricatiContemporanemante = numeroMassimoFileCaricatiContemporanemante;
    }
}
