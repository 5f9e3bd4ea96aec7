using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.ImportExport.Core;
using System.Linq.Expressions;

namespace Priberex.DmcPlus.Application.Services.ExportServices.Configurations;

/// <summary>
/// Checks sheet layout; appointment date and time use the culture's short date followed by "
/// hh:mm".
/// </summary>
internal class ExportControlloMasterCheckQueryModelConfiguration : ConventionBasedImportExportConfiguration<ExportControlloMasterCheckQueryModel> {
    public ExportControlloMasterCheckQueryModelConfiguration() {
        GlobalOptions()
            .SheetName(Resources.ExportControlloMasterCheckQueryModelConfiguration.SheetName)
            .LocalizeColumnHeaders();

        // "hh" is the 12-hour clock with no AM/PM marker, so 14:30 is written as 02:30.
        base.OverrideProperty(x => x.DataOraAppuntamento)
            .DateTimeFormat(x => x.ShortDatePattern + " hh:mm");
    }
}
