using Priberex.DmcPlus.Application.Services.Resources;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.ImportExport.Core;
using System.Linq.Expressions;

namespace Priberex.DmcPlus.Application.Services.ExportServices.Configurations;

/// <summary>
/// Checks sheet layout; appointment date and time use the culture's short date followed by "
/// HH:mm".
/// </summary>
internal class ExportControlloMasterCheckQueryModelConfiguration : ConventionBasedImportExportConfiguration<ExportControlloMasterCheckQueryModel> {
    public ExportControlloMasterCheckQueryModelConfiguration() {
        GlobalOptions()
            .SheetName(Resources.ExportControlloMasterCheckQueryModelConfiguration.SheetName)
            .LocalizeColumnHeaders();

        base.OverrideProperty(x => x.DataOraAppuntamento)
            .DateTimeFormat(x => x.ShortDatePattern + " HH:mm");
    }
}
