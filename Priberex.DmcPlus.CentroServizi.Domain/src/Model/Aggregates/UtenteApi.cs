/*
 * Models an API user account with credentials, contact details, an optional link to a Proprieta or
 * a Centro, culture, an enabled flag and last access time. Password reset takes two steps.
 * GeneraTokenResetPassword stores a token valid for 60 minutes and raises an event carrying it,
 * and ResetPassword applies a new hash only while that token matches and is unexpired.
 * ModificaPassword clears any pending token and raises PasswordModificataEvent. The remaining
 * mutators overwrite state without raising events.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Contracts.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;
using System;
using System.Globalization;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
    public class UtenteApi : RaiseEventsAuditedAggregateRoot
    {
        public Username Username { get; private set; }

        public string Denominazione { get; private set; }

        public HashedString Password { get; private set; }

        public Email Email { get; private set; }

        /// <summary>
        /// Empty until a reset is requested; emptied again whenever the password changes.
        /// </summary>
        public Maybe<ResetPasswordToken> ResetPasswordToken { get; private set; } = new Nothing<ResetPasswordToken>();

        public Maybe<Identity> IdProprieta { get; private set; } = new Nothing<Identity>();

        public Maybe<Identity> IdCentro { get; private set; } = new Nothing<Identity>();

        /// <summary>
        /// No constructor or method shown sets this, so every instance keeps it.
        /// </summary>
        public CultureInfo Culture { get; private set; } = new CultureInfo("it-IT");

        public bool Abilitato { get; private set; } = true;

        public Maybe<LocalDateTime> UltimoAccesso { get; private set; } = new Nothing<LocalDateTime>();

        /// <summary>
        /// Every other constructor chains here, and each sets at most one of IdProprieta and
        /// IdCentro.
        /// </summary>
        private UtenteApi(Identity id, Username username, string denominazione, HashedString password, Email email, Maybe<Identity> idProprieta, Maybe<Identity> idCentro)
            : base(id)
        {
            Username = username;
            Password = password;
            Denominazione = denominazione;
            Email = email;
            IdProprieta = idProprieta;
            IdCentro = idCentro;
        }

        internal UtenteApi(Identity id, Username username, string denominazione, HashedString password, Email email)
            : this(id, username, denominazione, password, email, new Nothing<Identity>(), new Nothing<Identity>())
        { }

        internal UtenteApi(Identity id, Username username, string denominazione, HashedString password, Email email, Proprieta proprieta)
            : this(id, username, denominazione, password, email, proprieta.Id.ToMaybe(), new Nothing<Identity>())
        { }

        internal UtenteApi(Identity id, Username username, string denominazione, HashedString password, Email email, Centro centro)
            : this(id, username, denominazione, password, email, new Nothing<Identity>(), centro.Id.ToMaybe())
        { }

        public void GeneraTokenResetPassword()
        {
            // For a request at 10:00 UTC the token expires at 11:00 UTC; each call replaces any
            // earlier token, so only the latest one works.
            ResetPasswordToken = new ResetPasswordToken(Guid.NewGuid().ToString(), DateTime.UtcNow.Add(TimeSpan.FromMinutes(60)))
                .ToMaybe();

            ResetPasswordToken.IfHasValueDo(v =>
            {
                var ev = new TokenResetPasswordEvent(v.Token, Username.Value, Email.IndirizzoEmail);

                RaiseEvent(ev);
            });
        }

        public void ModificaDati(string denominazione, Email email)
        {
            Denominazione = denominazione;
            Email = email;
        }

        public void ResetPassword(string token, HashedString password)
        {
            // A missing, mismatched or expired token does nothing, with no event and no error; an
            // expiry exactly equal to now counts as expired.
            ResetPasswordToken.Where(v => v.Token == token && v.ExpiresUtc > DateTime.UtcNow).IfHasValueDo(v =>
            {
                ModificaPassword(password);
            });
        }

        public void ModificaPassword(HashedString password)
        {
            Password = password;
            // Clearing the token makes it single-use, and also voids it when the password is
            // changed directly.
            ResetPasswordToken = new Nothing<ResetPasswordToken>();

            var ev = new PasswordModificataEvent(Username.Value, Email.IndirizzoEmail);
            RaiseEvent(ev);
        }

        public void AggiornaUltimoAccesso(LocalDateTime data)
        {
            UltimoAccesso = data.ToMaybe();
        }

        public void ModificaEmail(Email email)
        {
            Email = email;
        }

        public void ModificaAbilitazione()
        {
            // This toggles rather than sets, so two calls restore the original state.
            Abilitato = !Abilitato;
        }
    }
}
