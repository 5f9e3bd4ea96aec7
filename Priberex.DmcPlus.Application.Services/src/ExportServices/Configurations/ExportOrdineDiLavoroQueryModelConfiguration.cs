/*
 * Configures the convention-based export of work orders. It sets a sheet name taken from
 * resources, localized headers, a call to ExcludeCollection, and a DataOraAppuntamento column
 * written as the culture's short date followed by 24-hour time.
 */
using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.ImportExport.Core;
using System.Linq.Expressions;

namespace Priberex.DmcPlus.Application.Services.ExportServices.Configurations;
internal class ExportOrdineDiLavoroQueryModelConfiguration : ConventionBasedImportExportConfiguration<ExportOrdineDiLavoroQueryModel> {
    public ExportOrdineDiLavoroQueryModelConfiguration() {
        GlobalOptions()
            .SheetName(Resources.ExportOrdineDiLavoroQueryModelConfiguration.SheetName)
            .LocalizeColumnHeaders();

        base.ExcludeCollection();

        // With en-US, whose ShortDatePattern is "M/d/yyyy", the format becomes "M/d/yyyy HH:mm",
        // so 14:05 on 3 March 2024 prints as "3/3/2024 14:05".
        base.OverrideProperty(x => x.DataOraAppuntamento)
            .DateTimeFormat(x => x.ShortDatePattern + " HH:mm");
    }
}
