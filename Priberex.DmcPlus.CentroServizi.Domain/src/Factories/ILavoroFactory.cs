/*
 * Declares two ways to build a Lavoro. Both return the entity synchronously and take each optional
 * detail wrapped in Maybe.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Entities;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ILavoroFactory
{
    /// <summary>
    /// This overload carries the ERP-side data: an ERP category, an article code and an ERP row
    /// number, all optional.
    /// </summary>
    Lavoro Crea(
        CategoriaLavoro categoriaLavoro,
        Maybe<string> categoriaErp,
        Maybe<CodiceEsterno> codiceArticolo,
        string descrizione,
        Maybe<Note> commento,
        Maybe<int> numeroRigaErp,
        Maybe<Importo> prezzoUnitario,
        Maybe<Quantita> quantita,
        Maybe<Addetto> addetto,
        Maybe<Ponte> ponte
    );

    /// <summary>
    /// This overload has no ERP fields and adds the cambioStagionale flag.
    /// </summary>
    Lavoro Crea(
        CategoriaLavoro categoriaLavoro,
        string descrizione,
        Maybe<Note> commento,
        Maybe<Importo> prezzoUnitario,
        Maybe<Quantita> quantita,
        Maybe<Addetto> addetto,
        Maybe<Ponte> ponte,
        bool cambioStagionale
    );
}
