/*
 * Configures the convention-based export of staff rows with localized column headers. Unlike the
 * other layouts, it sets no sheet name, because SchedaDiLavoroExportService passes a separate
 * sheet name for technicians and for acceptors.
 */
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.ImportExport.Core;
using System.Linq.Expressions;

namespace Priberex.DmcPlus.Application.Services.ExportServices.Configurations;
internal class ExportAddettiCentroQueryModelConfiguration : ConventionBasedImportExportConfiguration<ExportAddettiCentroQueryModel> {
    public ExportAddettiCentroQueryModelConfiguration() {
        GlobalOptions()
            .LocalizeColumnHeaders();
    }
}
