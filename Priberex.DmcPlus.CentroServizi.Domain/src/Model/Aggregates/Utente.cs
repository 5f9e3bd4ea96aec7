/*
 * Represents a user account with a Username, a hashed password, an Email, a profile, linked Centro
 * ids, a culture and an enabled flag. Creation goes through the internal constructor, which chains
 * to the private one for the scalar data and then snapshots the centre list. Afterwards,
 * ModificaDati rewrites the editable data in one call and ModificaPassword swaps only the stored
 * hash. Neither method touches Culture or UltimoAccesso.
 */
using System.Collections.Immutable;
using System.Globalization;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.Events;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

public class Utente : RaiseEventsAuditedAggregateRoot
{
     public string Denominazione { get; private set; }
    public Username Username { get; private set; }
    public HashedString Password { get; private set; }
    public Email Email { get; private set; }
    /// <summary>
    /// Empty by default, and only ever replaced, never edited, by the constructor and ModificaDati.
    /// </summary>
    public ImmutableList<Identity> IdsCentri { get; private set; } = ImmutableList.Create<Identity>();
    public ProfiloUtente Profilo { get; private set; }
    
    /// <summary>
    /// Every user starts with the it-IT culture.
    /// </summary>
    public CultureInfo Culture { get; private set; } = new("it-IT");

    /// <summary>
    /// Starts enabled; only ModificaDati can change it.
    /// </summary>
    public bool Abilitato { get; private set; } = true;

    public Maybe<Instant> UltimoAccesso { get; private set; } = new Nothing<Instant>();

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="Utente"/> class.</summary>
    /// <param name="id">The identifier.</param>
    private Utente(
        Identity id,
        string denominazione, Username username, HashedString password, Email email, ProfiloUtente profilo)
        : base(id)
    {
        Denominazione = denominazione;
        Username = username;
        Password = password;
        Email = email;
        Profilo = profilo;
    }

    /// <summary>Initializes a new instance of the <see cref="Utente"/> class.</summary>
    /// <param name="id">The identifier.</param>
    /// <param name="denominazione">The denominazione.</param>
    /// <param name="username">The username.</param>
    /// <param name="password">The password.</param>
    /// <param name="email">The email.</param>
    /// <param name="idsCentri">The ids centri.</param>
    /// <param name="profilo">The profilo.</param>
    internal Utente(
        Identity id,
        string denominazione, Username username, HashedString password, Email email, ProfiloUtente profilo, List<Identity> idsCentri)
        : this(id, denominazione, username, password, email, profilo)
    {
        // Copies the caller's List, so later edits to it do not change the user.
        IdsCentri = idsCentri.ToImmutableList();
    }
    #endregion

    /// <summary>
    /// Replaces every editable field at once, including the full IdsCentri list, so callers must
    /// pass current values for anything they don't mean to change; Password is left alone.
    /// </summary>
    public void ModificaDati(
        Username username, string denominazione, Email email, ProfiloUtente profilo, List<Identity> idsCentri, bool abilitato)
    {
        Username = username;
        Denominazione = denominazione;
        Email = email;
        Profilo = profilo;
        IdsCentri = idsCentri.ToImmutableList();
        Abilitato = abilitato;
    }
    
    public void ModificaPassword(HashedString hashedPassword)
    {
        // Takes an already hashed value; no hashing or check happens here.
        Password = hashedPassword;
    }
}
