/*
 * Reads that assemble MasterCheck data for one SchedaDiLavoro Identity: the full model, the
 * problems found, work items by TipoLavoro, a photo comment per problem, and separate PerSync
 * reads for Chilometraggio, Pneumatici, Freni, Lampade and Note. Most return Maybe; GetUsuraFinta,
 * GetCommentoFotoDaProblema and GetLavoriPerTipo return their model directly, so their callers get
 * no empty wrapper to test.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;

namespace Priberex.DmcPlus.CentroServizi.Domain.Queries;

public interface IMasterCheckQuery
{
    Task<ControlloMasterCheckQueryModel> GetUsuraFinta();

    Task<CommentoFotoDaProblema> GetCommentoFotoDaProblema(Identity IdSchedaDiLavoro, Identity IdProblema);

    Task<Maybe<ListaProblemiRilevatiQueryModel>> GetProblemiRilevati(Identity IdSchedaDiLavoro);

    /// <summary>
    /// The four lamp exclusion lists default to null through null!, which only silences nullable
    /// warnings. An implementation therefore receives null whenever a caller omits them. They
    /// mirror GetControlloLampadePerSync, and customer defaults to an empty string, as in
    /// GetControlloFreniPerSync.
    /// </summary>
    Task<Maybe<MasterCheckQueryModel>> GetMasterCheck(
        Identity idSchedaDiLavoro,
        bool isLight = false,
        IEnumerable<string> codiciLampadeAnterioriEsclusi = null!,
        IEnumerable<string> codiciLampadeLateraliEsclusi = null!,
        IEnumerable<string> codiciLampadePosterioriEsclusi = null!,
        IEnumerable<string> codiciLampadeCentraliEsclusi = null!,
        string customer = "");

    Task<Maybe<MasterCheckChilometraggioPerSyncQueryModel>> GetChilometraggioPerSync(Identity idSchedaDiLavoro);

    Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloPneumaticiPerSync(Identity idSchedaDiLavoro);

    Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloFreniPerSync(Identity idSchedaDiLavoro, string customer = "");

    /// <summary>
    /// Same null! defaults as GetMasterCheck: each omitted list arrives as null, not as an empty
    /// sequence.
    /// </summary>
    Task<Maybe<ControlloMasterCheckQueryModel>> GetControlloLampadePerSync(
        Identity idSchedaDiLavoro,
        IEnumerable<string> codiciLampadeAnterioriEsclusi = null!,
        IEnumerable<string> codiciLampadeLateraliEsclusi = null!,
        IEnumerable<string> codiciLampadePosterioriEsclusi = null!,
        IEnumerable<string> codiciLampadeCentraliEsclusi = null!);

    /// <summary>
    /// The work type is the nested MasterCheckLavoriQueryModel.TipoLavoro, so the result and its
    /// selector share one model type.
    /// </summary>
    Task<MasterCheckLavoriQueryModel> GetLavoriPerTipo(Identity idSchedaDiLavoro, MasterCheckLavoriQueryModel.TipoLavoro tipoLavoro);

    Task<Maybe<MasterCheckNotePerSyncQueryModel>> GetNotePerSync(Identity idSchedaDiLavoro);
}
