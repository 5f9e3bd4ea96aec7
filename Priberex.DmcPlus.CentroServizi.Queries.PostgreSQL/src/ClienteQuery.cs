/*
 * Reads client aggregates from PostgreSQL and turns them into query models. Single and batch
 * lookups filter by id and client type, then flatten each optional registry field into a string,
 * using the empty string when a value is absent. The duplicate and similarity checks run raw SQL
 * over the JSON columns of the Clienti table instead. That SQL only considers rows that are not
 * deleted and share the client's IdProprieta, and it passes the compared values as parameters. The
 * remaining lookups fetch one client by id and return a fixed empty model when it is missing.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL;

public class ClienteQuery: EFAggregateRootQuery<Cliente>, IClienteQuery
{
	/// <summary>
	/// The context access goes straight to the base, and this class keeps no state of its own.
	/// </summary>
	public ClienteQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
	{
	}

	/// <summary>
	/// Only a B2C client is returned, so a B2B client with the same id gives Nothing, just like a
	/// missing id.
	/// </summary>
	public async Task<Maybe<DettaglioClienteB2C>> DettaglioClienteB2C(Identity id)
	{
		var result = await BuildQuery()
			.FirstOrDefaultAsync(x => x.Id == id && x.Tipo == TipoCliente.B2C)
			.ConfigureAwait(false);

		if (result == null)
		{
			return new Nothing<DettaglioClienteB2C>();
		}

		// Each optional field becomes the empty string when either the B2C registry or the field
		// itself is absent, so only the template id can be null. Cognome goes through Select
		// rather than Bind, so it is read as a plain value of the registry rather than an optional
		// one.
		var cliente = new DettaglioClienteB2C
		{
			Id = result.Id.Value,
			Nome = result.AnagraficaB2C.Bind(x=> x.Nome).Else(string.Empty),
			Cognome = result.AnagraficaB2C.Select(x=> x.Cognome).Else(string.Empty),
			Cellulare = result.AnagraficaB2C.Bind(x=> x.Cellulare).Else(string.Empty),
			Telefono = result.AnagraficaB2C.Bind(x=> x.Telefono).Else(string.Empty),
			Cap = result.AnagraficaB2C.Bind(x=> x.Cap).Else(string.Empty),
			Comune = result.AnagraficaB2C.Bind(x=> x.Comune).Else(string.Empty),
			Email = result.AnagraficaB2C.Bind(x => x.Email).Match(x => x.IndirizzoEmail, string.Empty),
			Indirizzo = result.AnagraficaB2C.Bind(x=> x.Indirizzo).Else(string.Empty),
			Provincia = result.AnagraficaB2C.Bind(x=> x.Provincia).Else(string.Empty),
			Nazione = result.AnagraficaB2C.Bind(x=> x.Nazione).Else(string.Empty),
			IdTemplateMasterCheck = result.IdTemplateMasterCheckPredefinito.Match(x=> x.Value, (Guid?)null)
		};

		return cliente.ToMaybe();
	}

	/// <summary>
	/// Loads all matching B2C clients in one query. Ids with no B2C row are left out, the order is
	/// whatever the database returns rather than the order of ids, and an empty ids gives an empty
	/// sequence.
	/// </summary>
	public async Task<IEnumerable<DettaglioClienteB2C>> DettagliClientiB2C(IEnumerable<Identity> ids)
	{
		var result =
			await BuildQuery()
				.Where(x => ids.Contains(x.Id) && x.Tipo == TipoCliente.B2C)
				.ToListAsync();

		// The projection is lazy over the already loaded list, so the mapping reruns on each
		// enumeration but makes no further database calls. It mirrors the single-client mapping
		// above, so a change to one belongs in the other.
		var listaRisultati= result.Select(c => new DettaglioClienteB2C
		{
			Id = c.Id.Value,
			Nome = c.AnagraficaB2C.Bind(x=> x.Nome).Else(string.Empty),
			Cognome = c.AnagraficaB2C.Select(x=> x.Cognome).Else(string.Empty),
			Cellulare = c.AnagraficaB2C.Bind(x=> x.Cellulare).Else(string.Empty),
			Telefono = c.AnagraficaB2C.Bind(x=> x.Telefono).Else(string.Empty),
			Cap = c.AnagraficaB2C.Bind(x=> x.Cap).Else(string.Empty),
			Comune = c.AnagraficaB2C.Bind(x=> x.Comune).Else(string.Empty),
			Email = c.AnagraficaB2C.Bind(x => x.Email).Match(x => x.IndirizzoEmail, string.Empty),
			Indirizzo = c.AnagraficaB2C.Bind(x=> x.Indirizzo).Else(string.Empty),
			Provincia = c.AnagraficaB2C.Bind(x=> x.Provincia).Else(string.Empty),
			Nazione = c.AnagraficaB2C.Bind(x=> x.Nazione).Else(string.Empty),
			IdTemplateMasterCheck = c.IdTemplateMasterCheckPredefinito.Match(x=> x.Value, (Guid?)null)
		});

		return listaRisultati;
	}

	/// <summary>
	/// This is the B2B counterpart of the B2C lookup: a wrong type or a missing id both give
	/// Nothing.
	/// </summary>
	public async Task<Maybe<DettaglioClienteB2B>> DettaglioClienteB2B(Identity id)
	{
		var result = await BuildQuery()
			.FirstOrDefaultAsync(x => x.Id == id && x.Tipo == TipoCliente.B2B)
			.ConfigureAwait(false);

		if (result == null)
		{
			return new Nothing<DettaglioClienteB2B>();
		}

		// The Referente fields chain two Binds, so a missing registry and a missing contact both
		// end in the empty string. ReferenteCognome uses Match directly on the contact, so Cognome
		// is read as a plain value of it.
		DettaglioClienteB2B cliente = new()
		{
			Id = result.Id.Value,
			RagioneSociale = result.AnagraficaB2B.Select(x=> x.RagioneSociale).Else(string.Empty),
			PartitaIva = result.AnagraficaB2B.Bind(x=> x.PartitaIva).Else(string.Empty),
			Cellulare = result.AnagraficaB2B.Bind(x => x.Cellulare).Else(string.Empty),
			Telefono = result.AnagraficaB2B.Bind(x=> x.Telefono).Else(string.Empty),
			Cap = result.AnagraficaB2B.Bind(x => x.Cap).Else(string.Empty),
			Comune = result.AnagraficaB2B.Bind(x => x.Comune).Else(string.Empty),
			Email = result.AnagraficaB2B.Bind(x=> x.Email).Match(x=> x.IndirizzoEmail,string.Empty),
			Indirizzo = result.AnagraficaB2B.Bind(x=> x.Indirizzo).Else(string.Empty),
			Provincia = result.AnagraficaB2B.Bind(x=> x.Provincia).Else(string.Empty),
			Nazione = result.AnagraficaB2B.Bind(x=> x.Nazione).Else(string.Empty),
			ReferenteRuolo = result.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Ruolo).Else(string.Empty),
			ReferenteNome = result.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Nome).Else(string.Empty),
			ReferenteCognome = result.AnagraficaB2B.Bind(x=> x.Referente).Match(x=> x.Cognome,string.Empty),
			ReferenteCellulare = result.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Cellulare).Else(string.Empty),
			ReferenteTelefono = result.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Telefono).Else(string.Empty),
			ReferenteEmail = result.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Email).Match(x=> x.IndirizzoEmail,string.Empty),
			IdTemplateMasterCheck = result.IdTemplateMasterCheckPredefinito.Match(x=> x.Value, (Guid?)null)
		};

		return cliente.ToMaybe();
	}

	public async Task<IEnumerable<DettaglioClienteB2B>> DettagliClientiB2B(IEnumerable<Identity> ids)
	{
		var result =
			await BuildQuery().Where(x => ids.Contains(x.Id) && x.Tipo == TipoCliente.B2B)
				.ToListAsync();


		// Each loaded B2B row is mapped by the same rules as the single B2B lookup, and ids that
		// are not found are dropped rather than reported.
		var listaRisultati = result.Select(c => new DettaglioClienteB2B
		{
			Id = c.Id.Value,
			RagioneSociale = c.AnagraficaB2B.Select(x=> x.RagioneSociale).Else(string.Empty),
			PartitaIva = c.AnagraficaB2B.Bind(x=> x.PartitaIva).Else(string.Empty),
			Cellulare = c.AnagraficaB2B.Bind(x => x.Cellulare).Else(string.Empty),
			Telefono = c.AnagraficaB2B.Bind(x=> x.Telefono).Else(string.Empty),
			Cap = c.AnagraficaB2B.Bind(x => x.Cap).Else(string.Empty),
			Comune = c.AnagraficaB2B.Bind(x => x.Comune).Else(string.Empty),
			Email = c.AnagraficaB2B.Bind(x=> x.Email).Match(x=> x.IndirizzoEmail,string.Empty),
			Indirizzo = c.AnagraficaB2B.Bind(x=> x.Indirizzo).Else(string.Empty),
			Provincia = c.AnagraficaB2B.Bind(x=> x.Provincia).Else(string.Empty),
			Nazione = c.AnagraficaB2B.Bind(x=> x.Nazione).Else(string.Empty),
			ReferenteRuolo = c.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Ruolo).Else(string.Empty),
			ReferenteNome = c.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Nome).Else(string.Empty),
			ReferenteCognome = c.AnagraficaB2B.Bind(x=> x.Referente).Match(x=> x.Cognome,string.Empty),
			ReferenteCellulare = c.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Cellulare).Else(string.Empty),
			ReferenteTelefono = c.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Telefono).Else(string.Empty),
			ReferenteEmail = c.AnagraficaB2B.Bind(x=> x.Referente).Bind(x=> x.Email).Match(x=> x.IndirizzoEmail,string.Empty),
			IdTemplateMasterCheck = c.IdTemplateMasterCheckPredefinito.Match(x=> x.Value, (Guid?)null)
		});

		return listaRisultati;
	}

	/// <summary>
	/// Returns the id of another live client with the same IdProprieta that counts as a duplicate,
	/// or Nothing. B2C clients compare email plus mobile, and any other type falls through to the
	/// partita IVA check.
	/// </summary>
	public async Task<Maybe<Identity>> EsisteClienteDuplicatoPerProprietaAsync(Cliente cliente)
	{
		if (cliente.Tipo == TipoCliente.B2C)
		{
			var emailDestinatario = cliente.AnagraficaB2C.Bind(x => x.Email).Match(x => x.IndirizzoEmail, string.Empty);
			var telefonoDestinatario = cliente.AnagraficaB2C.Bind(x => x.Cellulare).Match(x => x, string.Empty);

			if (string.IsNullOrEmpty(emailDestinatario + telefonoDestinatario))
				return new Nothing<Identity>();

			// The email and mobile are joined into one string and compared with the row's joined
			// email and mobile, so a row matches only when both agree. ILIKE makes the match
			// case-insensitive, and any % or _ in the values acts as a wildcard. A client with
			// neither value yields Nothing, since CONCAT would turn the missing parts into '' and
			// match rows that also lack both.
			var entityCliente = await DbSet.FromSqlRaw($@"SELECT * FROM ""Clienti"" C
               WHERE C.""Id"" != '{cliente.Id}'
               AND C.""Deleted"" = false
               AND C.""Tipo"" = 'B2C'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND CONCAT(C.""AnagraficaB2C"" -> 'Value' -> 'Email' -> 'Value' ->> 'IndirizzoEmail', C.""AnagraficaB2C""-> 'Value'-> 'Cellulare' ->> 'Value') ILIKE {{0}}", emailDestinatario + telefonoDestinatario)
				.FirstOrDefaultAsync();

			// When several rows match, FirstOrDefaultAsync takes one of them, and the
			// null-conditional turns no match into Nothing.
			return entityCliente?.Id.ToMaybe() ?? new Nothing<Identity>();
		}

		// For a B2B client, or any type other than B2C, only the partita IVA is compared.
		var partitaIva = cliente.AnagraficaB2B.Bind(x => x.PartitaIva).Match(x => x, string.Empty);

		// Whitespace-only values count as missing here, while the B2C check above only rejects
		// empty text.
		if(string.IsNullOrWhiteSpace(partitaIva))
			return new Nothing<Identity>();

		// The client's Id and IdProprieta are written into the SQL text between quotes. The
		// partita IVA is sent as parameter {0}, which the doubled braces leave in the string for
		// EF Core to bind.
		var entity = await DbSet.FromSqlRaw($@"SELECT * FROM ""Clienti"" C
               WHERE C.""Id"" != '{cliente.Id}'
               AND C.""Deleted"" = false
               AND C.""Tipo"" = 'B2B'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND COALESCE(C.""AnagraficaB2B"" -> 'Value' -> 'PartitaIva' ->> 'Value', '') ILIKE {{0}}", partitaIva)
			.FirstOrDefaultAsync();

		return entity?.Id.ToMaybe() ?? new Nothing<Identity>();
	}

	/// <summary>
	/// Collects the ids of live clients with the same IdProprieta that share at least one contact
	/// value with the given client. In both branches the first item holds B2C ids and the second
	/// holds B2B ids.
	/// </summary>
	public async Task<(IEnumerable<Identity> ClientiDuplicati, IEnumerable<Identity> ClientiSimiliti)> ClientiSimiliPerProprietaAsync(Cliente cliente)
	{
		IQueryable<Identity> queryB2B;
		if (cliente.Tipo == TipoCliente.B2C)
		{
			// A missing value becomes the pattern @@@, which has no wildcards and so never matches
			// the '' that COALESCE gives for a missing column. For example, with no email and
			// mobile 333, the email test is false for every row and only rows with mobile 333 are
			// returned.
			var emailDestinatario = cliente.AnagraficaB2C.Bind(x => x.Email).Match(x => x.IndirizzoEmail, "@@@");
			var telefonoDestinatario = cliente.AnagraficaB2C.Bind(x => x.Cellulare).Match(x => x, "@@@");

			// Only the same-type query leaves out the client's own id; the cross-type query below
			// has no such filter.
			var queryB2C = DbSet.FromSqlRaw($@"SELECT C.""Id"" FROM ""Clienti"" C
               WHERE C.""Id"" != '{cliente.Id}'
               AND C.""Deleted"" = false
               AND C.""Tipo"" = 'B2C'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND 
                  (COALESCE(C.""AnagraficaB2C"" -> 'Value' -> 'Email' -> 'Value' ->> 'IndirizzoEmail','') ILIKE {{0}} OR
                  COALESCE(C.""AnagraficaB2C""-> 'Value'-> 'Cellulare' ->> 'Value','') ILIKE {{1}})", emailDestinatario, telefonoDestinatario)
				.Select(x => x.Id);

			// A B2C client's email and mobile are also searched among B2B clients, in the B2B
			// registry's own Email and Cellulare fields.
			queryB2B = DbSet.FromSqlRaw($@"SELECT C.""Id"" FROM ""Clienti"" C
               WHERE C.""Deleted"" = false
               AND C.""Tipo"" = 'B2B'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND 
                  (COALESCE(C.""AnagraficaB2B"" -> 'Value' -> 'Email' -> 'Value' ->> 'IndirizzoEmail','') ILIKE {{0}} OR
                  COALESCE(C.""AnagraficaB2B""-> 'Value'-> 'Cellulare' ->> 'Value','') ILIKE {{1}})", emailDestinatario, telefonoDestinatario)
				.Select(x => x.Id);

			// Both queries are only built above and run here, one after the other, because a
			// single DbContext does not allow overlapping operations.
			var idsB2CSimili = await queryB2C.ToListAsync();
			var idsB2BSimili = await queryB2B.ToListAsync();

			return (idsB2CSimili, idsB2BSimili);
		}

		// A B2B client uses the same @@@ placeholder for each missing field. B2B rows are matched
		// on partita IVA, email or mobile, while B2C rows can only match on email or mobile.
		var emailRappresentante = cliente.AnagraficaB2B.Bind(x => x.Email).Match(x => x.IndirizzoEmail, "@@@");
		var cellulareRappresentante = cliente.AnagraficaB2B.Bind(x => x.Cellulare).Match(x => x, "@@@");
		var partitaIva = cliente.AnagraficaB2B.Bind(x => x.PartitaIva).Match(x => x, "@@@");

		queryB2B = DbSet.FromSqlRaw($@"SELECT C.""Id"" FROM ""Clienti"" C
               WHERE C.""Id"" != '{cliente.Id}'
               AND C.""Deleted"" = false
               AND C.""Tipo"" = 'B2B'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND 
                  (COALESCE(C.""AnagraficaB2B"" -> 'Value' -> 'PartitaIva' ->> 'Value', '') ILIKE {{0}} OR
                  COALESCE(C.""AnagraficaB2B"" -> 'Value' -> 'Email' -> 'Value' ->> 'IndirizzoEmail','') ILIKE {{1}} OR
                  COALESCE(C.""AnagraficaB2B""-> 'Value'-> 'Cellulare' ->> 'Value','') ILIKE {{2}})", partitaIva, emailRappresentante, cellulareRappresentante)
			.Select(x => x.Id);

		// This query runs at once, before queryB2B is executed below, so the calls on the one
		// context stay sequential.
		var idsClientiB2CSimili = await DbSet.FromSqlRaw($@"SELECT C.""Id"" FROM ""Clienti"" C
               WHERE C.""Deleted"" = false
               AND C.""Tipo"" = 'B2C'
               AND C.""IdProprieta"" = '{cliente.IdProprieta}'
               AND 
                  (COALESCE(C.""AnagraficaB2C"" -> 'Value' -> 'Email' -> 'Value' ->> 'IndirizzoEmail','') ILIKE {{0}} OR
                  COALESCE(C.""AnagraficaB2C""-> 'Value'-> 'Cellulare' ->> 'Value','') ILIKE {{1}})", emailRappresentante, cellulareRappresentante)
			.Select(x => x.Id).ToListAsync();

		var idsClientiB2BSimili = await queryB2B.ToListAsync();

		return (idsClientiB2CSimili, idsClientiB2BSimili);
	}

	/// <summary>
	/// Returns three values: whether the privacy notice was accepted, the acceptance date and the
	/// signature. All three are null when the client is missing or gave neither answer. An
	/// acceptance gives true with the date and signature, and a refusal gives false with only the
	/// signature.
	/// </summary>
	public async Task<DettaglioAccettazioneInformativaPrivacy> DettaglioAccettazionePrivacy(Identity id)
	{
		var cliente = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);

		if (cliente is null)
			return new DettaglioAccettazioneInformativaPrivacy(null, null, null);

		if (cliente.InformativaPrivacy.Risposta == TipoRispostaInformativaPrivacy.Accettata)
		{
			// Match turns absent optionals into null, and the casts give both arms the same
			// nullable type.
			return new DettaglioAccettazioneInformativaPrivacy(true,
				cliente.InformativaPrivacy.DataAccettazione.Match(d => (LocalDate?)d, (LocalDate?)null),
				cliente.InformativaPrivacy.Firma.Match(f => f, (string)null));
		}

		if (cliente.InformativaPrivacy.Risposta == TipoRispostaInformativaPrivacy.NonAccettata)
		{
			return new DettaglioAccettazioneInformativaPrivacy(false, null, cliente.InformativaPrivacy.Firma.Match(f => f, (string)null));
		}

		return new DettaglioAccettazioneInformativaPrivacy(null, null, null);
	}

	/// <summary>
	/// Returns the keys and audit data of one client, or RiepilogoChiaviQueryModel.Empty when the
	/// id is unknown. Absent CRM and ERP codes and versions become null.
	/// </summary>
	public async Task<RiepilogoChiaviQueryModel> ChiaviClienteAsync(Identity id)
	{
		var cliente = await BuildQuery().FirstOrDefaultAsync(x => x.Id == id);

		if(cliente is null)
			return RiepilogoChiaviQueryModel.Empty;

		return new RiepilogoChiaviQueryModel(cliente.Id.Value, 
			cliente.Version,
			cliente.CreatedBy.Username,
			cliente.CreationDate,
			cliente.LastModifiedBy.Username,
			cliente.LastModifiedDate,
			cliente.CodiceCrm.Match(x=> x.Codice, ()=> null),
			cliente.CrmVersion.Match(x=> x, ()=> null),
			cliente.CodiceErp.Match(x=> x.Codice, ()=> null),
			cliente.ErpVersion.Match(x=> x, ()=> null)
		);
	}
}
