/*
 * Reads vehicle aggregates through Entity Framework to serve four lookups: a client's vehicles, a
 * flattened vehicle detail, a summary of keys and versions, and a duplicate check. Three methods
 * start from the base class's BuildQuery. The duplicate check starts from BuildBaseQuery(true) and
 * filters Deleted itself. The detail lookup chains two reads, first the vehicle and then its
 * client through the injected context access, and turns every optional value into an empty string,
 * a null or a fixed default.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Veicolo = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class VeicoloQuery : EFAggregateRootQuery<Veicolo>, IVeicoloQuery
    {

        /// <summary>
        /// Kept so this class can reach DbSets other than the vehicle one, such as the Cliente set
        /// read in DettaglioVeicolo.
        /// </summary>
        private readonly IDbContextAccess dbContextAccess;
        public VeicoloQuery(IDbContextAccess dbContextAccess) : base(dbContextAccess)
        {
            this.dbContextAccess = dbContextAccess;
        }
        public async Task<IEnumerable<Veicolo>> ListaVeicoliClienteAsync(Identity idCliente)
        {
            var queryWithSoftDeletion = this.BuildQuery();
            // Filters on the owning client and materializes the results, so a client with no
            // vehicles yields an empty list rather than null.
            return await queryWithSoftDeletion.Where(v => v.IdCliente == idCliente).ToListAsync();
        }

        public async Task<Maybe<DettaglioVeicolo>> DettaglioVeicolo(Identity id)
        {
            var queryWithSoftDeletion = this.BuildQuery();

            var veicolo = await queryWithSoftDeletion.FirstOrDefaultAsync(x => x.Id == id);
            // An unknown id ends the lookup here with Nothing, before any client query is sent.
            if (veicolo == null) return new Nothing<DettaglioVeicolo>();

            // Second round trip: the client is loaded by the vehicle's IdCliente, and if that row
            // is missing the method returns Nothing, so the caller gets no detail at all rather
            // than a detail with blank client fields.
            var cliente = await dbContextAccess.GetDbSet<Cliente>()
                .FirstOrDefaultAsync(x => x.Id == veicolo.IdCliente);

            if (cliente == null) return new Nothing<DettaglioVeicolo>();

            // Optional parts are flattened with fixed fallbacks: a missing Gestore, Driver or
            // Informazioni gives empty strings for text and null for numbers, dates and flags. For
            // example, a vehicle with no Informazioni gets Marca "" and Cilindrata null, while
            // BulloneAntifurto falls back to the NonApplicabile code and ConsumoPneumaticiFreni to
            // the Medio level. Emails need two steps, Bind to reach the optional address and then
            // its IndirizzoEmail.
            var dettaglioVeicolo = new DettaglioVeicolo()
            {
                Id = veicolo.Id.Value,
                Targa = veicolo.Targa.Valore,
                Tipo = veicolo.Tipo.Codice,
                IdCliente = cliente.Id.Value,
                DenominazioneCliente = cliente.Nominativo,
                CellulareCliente = cliente.Cellulare,
                EmailCliente = cliente.Email,
                TipoCliente = cliente.Tipo.Codice,
                GestoreRagioneSociale = veicolo.Gestore.Match(x => x.RagioneSociale, string.Empty),
                GestoreNome = veicolo.Gestore.Match(x => x.Nome, string.Empty),
                GestoreCognome = veicolo.Gestore.Match(x => x.Cognome, string.Empty),
                GestoreEmail = veicolo.Gestore.Bind(x => x.Email).Match(x => x.IndirizzoEmail, string.Empty),
                GestoreTelefono = veicolo.Gestore.Bind(x => x.Telefono).Else(string.Empty),
                GestoreCellulare = veicolo.Gestore.Bind(x => x.Cellulare).Else(string.Empty),
                DriverNome = veicolo.Driver.Match(x => x.Nome, string.Empty),
                DriverCognome = veicolo.Driver.Match(x => x.Cognome, string.Empty),
                DriverEmail = veicolo.Driver.Bind(x => x.Email).Match(x => x.IndirizzoEmail, string.Empty),
                DriverTelefono = veicolo.Driver.Bind(x => x.Telefono).Else(string.Empty),
                IdTipoAlimentazione = veicolo.Informazioni.Bind(x => x.IdTipoAlimentazione).Match(x => new Guid?(x.Value),
                                        () => new Guid?()),
                Marca = veicolo.Informazioni.Bind(x => x.Marca).Else(string.Empty),
                Modello = veicolo.Informazioni.Bind(x => x.Modello).Else(string.Empty),
                Motorizzazione = veicolo.Informazioni.Bind(x => x.Motorizzazione).Else(string.Empty),
                NumeroTelaio = veicolo.Informazioni.Bind(x => x.NumeroTelaio).Else(string.Empty),
                Cilindrata = veicolo.Informazioni.Bind(x => x.Cilindrata).Match(x => new int?(x),
                                        default(int?)),
                DataImmatricolazione = veicolo.Informazioni.Bind(x => x.DataImmatricolazione).Match(x => new YearMonth?(x),
                                        default(YearMonth?)),
                KilometriPercorrenzaAnnui = veicolo.Informazioni.Bind(x => x.KilometriPercorrenzaAnnui).Match(x => new int?(x.Value),
                                        default(int?)),
                IntervalloTagliando = veicolo.Informazioni.Bind(x => x.IntervalloTagliando).Match(x => new int?(x.Kilometri.Value),
                                        default(int?)),
                DataProssimaRevisione = veicolo.Informazioni.Bind(x => x.DataProssimaRevisione).Match(x => new YearMonth?(x),
                                        default(YearMonth?)),
                KilometriAttuali = veicolo.Informazioni.Bind(x => x.KilometriAttuali).Match(x => new int?(x.Value),
                                        default(int?)),
                ValvoleElettronicheTpms = veicolo.Informazioni.Bind(x => x.ValvoleElettronicheTpms).Match(x => new bool?(x),
                                        default(bool?)),
                RichiamiPerLeInversioni = veicolo.Informazioni.Bind(x => x.RichiamiPerLeInversioni).Match(x => new bool?(x),
                                        default(bool?)),
                BulloneAntifurto = veicolo.Informazioni.Match(x => x.PosizioneBulloneAntifurto.Codice, PosizioneBulloneAntifurto.NonApplicabile.Codice),
                ConsumoPneumaticiFreni = veicolo.Informazioni.Match(x => x.LivelloConsumoPneumaticiFreni.Livello, LivelloConsumoPneumaticiFreni.Medio.Livello)
            };
            // Wraps the filled model so callers can tell a found vehicle apart from the Nothing
            // returned above.
            return dettaglioVeicolo.ToMaybe();

        }

        public async Task<RiepilogoChiaviQueryModel> ChiaviVeicoloAsync(Identity id)
        {
            var queryWithSoftDeletion = this.BuildQuery();

            var veicolo = await queryWithSoftDeletion.FirstOrDefaultAsync(x => x.Id == id);
            // A missing vehicle yields the shared Empty model instead of null, so callers need no
            // null check.
            if (veicolo == null) return RiepilogoChiaviQueryModel.Empty;
            // Audit data is copied as is, while absent CRM and ERP codes and versions become null
            // through Match.
            return new RiepilogoChiaviQueryModel(
                veicolo.Id.Value,
                veicolo.Version,
                veicolo.CreatedBy.Username,
                veicolo.CreationDate,
                veicolo.LastModifiedBy.Username,
                veicolo.LastModifiedDate,
                veicolo.CodiceCrm.Match(x => x.Codice, () => null),
                veicolo.CrmVersion.Match(x => x, () => null),
                veicolo.CodiceErp.Match(x => x.Codice, () => null),
                veicolo.ErpVersion.Match(x => x, () => null)
                );
        }

        public async Task<Maybe<Identity>> EsisteVeicoloDuplicatoPerProprietaAsync(Veicolo veicolo)
        {
            // A duplicate is another vehicle, because the Id differs, with the same Targa and
            // IdProprieta and Deleted false. Example: saving vehicle A with plate X for property P
            // matches an existing vehicle B with X and P, but not a deleted B and not A itself.
            Veicolo veicoloDuplicato = await this.BuildBaseQuery(true)
                .FirstOrDefaultAsync(v => v.Id != veicolo.Id
                                     && v.Targa == veicolo.Targa
                                     && v.IdProprieta == veicolo.IdProprieta
                                     && !v.Deleted);
            // Returns the id of the first match, or Nothing when no row matched.
            return veicoloDuplicato?.Id.ToMaybe() ?? new Nothing<Identity>();
        }
    }
}
