/*
 * Configures the convention-based work-order sheet. It uses a resource sheet name, localized
 * headers and ExcludeCollection, and it formats the appointment timestamp as the culture's short
 * date followed by hours and minutes.
 */
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.ImportExport.Core;
using System.Linq.Expressions;

namespace Priberex.DmcPlus.Application.Services.ExportServices.Configurations;
internal class ExportSchedaDiLavoroQueryModelConfiguration : ConventionBasedImportExportConfiguration<ExportSchedaDiLavoroQueryModel> {
    public ExportSchedaDiLavoroQueryModelConfiguration() {
        GlobalOptions()
            .SheetName(Resources.ExportSchedaDiLavoroQueryModelConfiguration.SheetName)
            .LocalizeColumnHeaders();

        // The Controlli of each work order are written to their own sheet by
        // SchedaDiLavoroExportService.
        base.ExcludeCollection();

        // For instance, with it-IT the short pattern is "dd/MM/yyyy", giving "dd/MM/yyyy HH:mm".
        base.OverrideProperty(x => x.DataOraAppuntamento)
            .DateTimeFormat(x => x.ShortDatePattern + " HH:mm");
    }
}
