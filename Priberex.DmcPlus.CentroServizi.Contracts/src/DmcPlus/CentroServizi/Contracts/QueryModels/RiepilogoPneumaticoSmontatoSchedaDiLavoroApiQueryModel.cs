/*
 * Same members, in the same order, as RiepilogoPneumaticoInUsoSchedaDiLavoroApiQueryModel, plus
 * trailing Destinazione and TipoCerchio strings; it is a separate record, not derived from that
 * one, so the two cannot be substituted.
 */
using System;

namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

public record RiepilogoPneumaticoSmontatoSchedaDiLavoroApiQueryModel(
        Guid Id,
        Guid IdSchedaDiLavoro,
        string Categoria,
        string Dot,
        string Marca,
        string Modello,
        ApiMisuraQueryModel Misura,
        string Posizione,
        ApiUsuraDmcQuerModel Usura,
        string Destinazione,
        string TipoCerchio);
