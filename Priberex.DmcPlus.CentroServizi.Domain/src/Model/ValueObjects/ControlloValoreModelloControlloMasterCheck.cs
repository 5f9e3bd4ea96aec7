/*
 * Describes the value expected by a master-check control template: its type, an optional unit of
 * measure, choice values keyed by string, and an optional threshold that marks a negative outcome.
 * The Obsolete constructor defaults to Testo, with no unit, no choices and Nothing for the
 * threshold.
 */
using Priberex.DddInfrastructure.Core;
using System.Text.Json.Serialization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

public class ControlloValoreModelloControlloMasterCheck : ValueObject<ControlloValoreModelloControlloMasterCheck>
{
    [JsonInclude]
    public Maybe<UnitaMisuraControlloMasterCheck> UnitaMisura { get; private set; } = new Nothing<UnitaMisuraControlloMasterCheck>();

    [JsonInclude]
    public TipoControlloValoreModelloControlloMasterCheck Tipo { get; private set; } = TipoControlloValoreModelloControlloMasterCheck.Testo;

    [JsonInclude]
    public Dictionary<string, string> ValoriScelta { get; private set; } = new();

    [JsonInclude]
    public Maybe<string> ValoreSogliaPerEsitoNegativo { get; private set; } = new Nothing<string>();

    [Obsolete]
    public ControlloValoreModelloControlloMasterCheck()
    {
    }

    public ControlloValoreModelloControlloMasterCheck(
        TipoControlloValoreModelloControlloMasterCheck tipo,
        Maybe<UnitaMisuraControlloMasterCheck> unitaMisura,
        Dictionary<string, string> valoriScelta,
        Maybe<string> valoreSogliaPerEsitoNegativo)
    {
        this.Tipo = tipo;

        this.UnitaMisura = unitaMisura;
        // The dictionary is stored by reference, not copied, so later changes made by the caller
        // show up in ValoriScelta.
        this.ValoriScelta = valoriScelta;
        this.ValoreSogliaPerEsitoNegativo = valoreSogliaPerEsitoNegativo;
    }

    public ControlloValoreModelloControlloMasterCheck(
        TipoControlloValoreModelloControlloMasterCheck tipo,
        Maybe<UnitaMisuraControlloMasterCheck> unitaMisura)
        : this(tipo, unitaMisura, new Dictionary<string, string>(), string.Empty.ToMaybe())
    {

    }


}
