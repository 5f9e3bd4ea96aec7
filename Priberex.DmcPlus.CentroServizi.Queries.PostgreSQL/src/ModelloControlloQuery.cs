/*
 * Reads ModelloControlloMasterCheck aggregates through the query supplied by the EF base class and
 * answers three questions. It builds the detail view of one model by id, flattening the aggregate
 * into a DettaglioModelloControllo and filling absent optional parts with defaults. It also
 * reports whether another model shares the given aggregate's code or its type. Both existence
 * checks compare ids so an aggregate is never counted as its own duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ModelloControlloQuery :
        EFAggregateRootQuery<ModelloControlloMasterCheck>,
    IModelloControlloQuery
{
    public ModelloControlloQuery(IDbContextAccess dbContextAccess)
        : base(dbContextAccess) { }
    public async Task<Maybe<DettaglioModelloControllo>> DettaglioModelloControlloAsync(Identity id)
    {
        // Starts as Nothing, so an id with no matching model yields an empty Maybe rather than
        // null.
        Maybe<DettaglioModelloControllo> res = new Nothing<DettaglioModelloControllo>();

        // The id filter runs in the database through FirstOrDefaultAsync on the base query; a null
        // result means no model has this id.
        ModelloControlloMasterCheck? modello = await BuildQuery().FirstOrDefaultAsync(c => c.Id == id);
        if (modello is not null)
        {
            // Without EsitoNegativo, its three flags become false, the selection type becomes
            // Singola and the reasons an empty list. Without Valore, both value flags are false
            // and the control list is empty. The first value flag is true only when at least one
            // control exists. A control's missing unit label or threshold becomes null.
            res = new DettaglioModelloControllo(
                modello.Id.Value,
                modello.Tipo.Codice,
                modello.Stato.Codice,
                modello.Codice.Codice,
                modello.Nome,
                modello.Testo,
                modello.Categoria.Codice,
                modello.CategoriaLavoro.Codice,
                modello.MostraPulsantiSiNo,
                modello.EsitoNegativo.Match(x => x.PossibilitaCommento, false),
                modello.EsitoNegativo.Match(x => x.PossibilitaFoto, false),
                modello.EsitoNegativo.Match(x => x.SuddivisioneAnteriorePosteriore, false),
                modello.EsitoNegativo.Match(x => x.TipoSceltaMotivazioni.Codice, TipoSceltaMotivazioniEsitoNegativoControlloMasterCheck.Singola.Codice),
                modello.EsitoNegativo.Match(
                    x => x.MotivazioniEsitoNegativo.Select(m =>
                        new DettaglioMotivazioneEsitoNegativo(m.Testo)),
                    new List<DettaglioMotivazioneEsitoNegativo>()).ToList(),
                modello.MostraNonVerificabile,
                modello.Valore.Match(x => x.Controlli.Any(), false),
                modello.Valore.Match(x => x.ValoreRichiesto, false),
                modello.Valore.Match(x => x.Controlli.Select(c =>
                    new DettaglioControlloValore(
                        c.Tipo.Codice,
                        c.UnitaMisura.Match(
                            u => u.Etichetta,
                            () => (string?)null),
                        c.ValoriScelta.Select(v =>
                            new DettaglioValoreControlloValore(v.Key, v.Value)).ToList(),
                        c.ValoreSogliaPerEsitoNegativo.Match(
                            v => v,
                            () => (string?)null)
                    )).ToList(),
                    new List<DettaglioControlloValore>()))
                .ToMaybe();
        }

        return res;
    }

    public async Task<bool> EsisteModelloControlloConStessoCodice(ModelloControlloMasterCheck aggregate)
    {
        // True when a model with a different id already uses the same code.
        return await BuildQuery()
            .AnyAsync(x => x.Id != aggregate.Id && x.Codice == aggregate.Codice);
    }

    public async Task<bool> EsisteModelloControlloStessoTipo(ModelloControlloMasterCheck aggregate)
    {
        // Custom and Etichetta are excluded, so models of those types never count as duplicates of
        // each other; for any other type, one other model with the same type makes this true.
        return await BuildQuery()
            .AnyAsync(x => x.Id != aggregate.Id
                        && x.Tipo != TipoModelloControlloMasterCheck.Custom
                        && x.Tipo != TipoModelloControlloMasterCheck.Etichetta
                        && x.Tipo == aggregate.Tipo);
    }
}
