/*
 * Holds one method per domain error. Each Handle method adds a single Error message whose source
 * is the aggregate's type name, with a fixed code and the localized text from the Validatori
 * resources. Validators pass these methods as method groups to Verifica, which opens a context,
 * calls the method only when the flag is true, and disposes the context at the end of the call.
 */
using Priberex.DddInfrastructure.Validation;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Services;

/// <summary>
/// Errors of the domain validators and services; the texts come from the Validatori resources.
/// </summary>
internal class ValidatoriErrorNotificationHandler : ErrorNotificationHandler
{
    /// <summary>
    /// Used by ClienteValidator when another customer of the same centre already has the CRM or ERP
    /// code.
    /// </summary>
    internal void HandleClienteDuplicato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(Cliente), "CL-02", Resources.Validatori.CL_02));

    /// <summary>
    /// Used by VeicoloValidator when another vehicle with the same plate already exists within the
    /// property.
    /// </summary>
    internal void HandleVeicoloDuplicato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(Veicolo), "VE-01", Resources.Validatori.VE_01));

    /// <summary>
    /// MCM-01 and MCM-02 are added directly by ModelloControlloMasterCheckValidator into its own
    /// shared context instead of going through Verifica.
    /// </summary>
    internal void HandleCodiceModelloControlloDuplicato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(ModelloControlloMasterCheck), "MCM-01", Resources.Validatori.MCM_01));

    internal void HandleTipoModelloControlloDuplicato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(ModelloControlloMasterCheck), "MCM-02", Resources.Validatori.MCM_02));

    internal void HandleModelloControlloUtilizzato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(ModelloControlloMasterCheck), "MCM-03", Resources.Validatori.MCM_03));

    internal void HandleCategoriaFaqUtilizzata(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(CategoriaFaq), "CF-01", Resources.Validatori.CF_01));

    internal void HandleModelloServizioUtilizzato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(ModelloServizio), "MS-01", Resources.Validatori.MS_01));

    internal void HandleTemplateMasterCheckUtilizzato(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(TemplateMasterCheck), "TMC-01", Resources.Validatori.TMC_01));

    /// <summary>
    /// The source is InvioNotificaSms even though NotificaSmsService adds this error before any
    /// send record exists.
    /// </summary>
    internal void HandleInvioNotificaSmsNonConsentito(IErrorNotificationContext context) =>
        context.AddError(new Message(MessageSeverity.Error, nameof(InvioNotificaSms), "NS-01", Resources.Validatori.NS_01));

    /// <summary>
    /// Raises (on dispose of the context) the error that <paramref name="segnala"/> adds when
    /// <paramref name="errore"/> holds.
    /// </summary>
    internal void Verifica(bool errore, Action<IErrorNotificationContext> segnala)
    {
        using var context = CreateContext();
        // When errore is false, the context is still opened and disposed, but nothing is added to
        // it.
        if (errore)
        {
            segnala(context);
        }
    }
}
