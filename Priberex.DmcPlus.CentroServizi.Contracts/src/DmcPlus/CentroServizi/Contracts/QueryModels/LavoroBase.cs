/*
 * Holds the fields shared by the three work-item types. Category and description default to empty,
 * while the other reference and numeric fields are nullable and stay null until set.
 */
namespace Priberex.DmcPlus.CentroServizi.Contracts.QueryModels
{
    using System;
#pragma warning disable

    public class LavoroBase
    {
        public string Categoria { get; set; } = string.Empty;

        public string Descrizione { get; set; } = string.Empty;

        public string? AddettoAssegnato { get; set; }

        public string? PonteAssegnato { get; set; }

        public string? Commento { get; set; }

        public decimal? ImportoUnitario { get; set; }

        public decimal? Quantita { get; set; }

        /// <summary>
        /// Defaults to false, and nothing here ties it to the closing date below.
        /// </summary>
        public bool Eseguito { get; set; }

        public string? NomeAddetto { get; set; }

        public string? CognomeAddetto { get; set; }

        public DateTime? DataChiusuraLavoro { get; set; }
    }
}
