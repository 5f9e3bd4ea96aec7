/*
 * Reads a Centro aggregate through Entity Framework and flattens it into read models for the
 * contracts layer. It also builds a lookup of all centres for drop-down lists. Both single-centre
 * methods load the aggregate by identity through the base class's BuildQuery. They then ask the
 * injected IProprietaQuery for the owner record using the centre's IdProprieta, so each lookup
 * runs two queries in sequence.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Microsoft.EntityFrameworkCore;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public class CentroQuery : EFAggregateRootQuery<Domain.Model.Aggregates.Centro>, ICentroQuery
    {
        /// <summary>
        /// Resolves the owner record for a centre. It can only be called after the centre is
        /// loaded, because its key is the centre's IdProprieta.
        /// </summary>
        private readonly IProprietaQuery proprietaQuery;

        public CentroQuery(IDbContextAccess dbContextAccess, IProprietaQuery proprietaQuery) : base(dbContextAccess)
        {
            this.proprietaQuery = proprietaQuery;
        }

        /// <summary>
        /// Never returns null. When no centre matches the id, the model constructed at the start is
        /// returned without any property set by this method.
        /// </summary>
        public async Task<CentroQueryModel> FindByIdAsync(Identity id)
        {
            var result = new CentroQueryModel();

            var centro = await BuildQuery().FirstOrDefaultAsync(c => c.Id == id);
            if (centro is not null)
            {
                result.Cap = centro.Recapito.Cap.Valore;
                result.Comune = centro.Recapito.Comune;
                result.Indirizzo = centro.Recapito.Indirizzo;
                // Localita may be null on the address, so it is turned into an empty string. The
                // other address parts are copied as they are.
                result.Localita = centro.Recapito.Localita ?? string.Empty;
                result.Nazione = centro.Recapito.Nazione;
                result.NumeroCivico = centro.Recapito.NumeroCivico;
                result.Provincia = centro.Recapito.Provincia;
                
                // Optional values are unwrapped with an empty string as the fallback, so the model
                // carries empty strings instead of absent values.
                result.Email = centro.Email.Match(x => x.IndirizzoEmail, string.Empty);
                result.Telefono = centro.Telefono.Match(x => x, string.Empty);
                result.TestoIntroduttivoRecensioniGoogle = centro.TestoIntroduttivoRecensioniGoogle.Else(string.Empty);
                result.LinkRecensioniGoogle = centro.LinkRecensioniGoogle.Else(string.Empty);
                result.NomeCentro = centro.NomeCentro.Valore ;
                result.NomeBreveCentro = centro.NomeBreveCentro.Else(string.Empty);
                var proprieta = await proprietaQuery.FindByIdAsync(centro.IdProprieta);
                if (proprieta is not null)
                {
                    // The fallback is the model's current RagioneSociale. When the owner holds no
                    // value, the field keeps whatever the model was constructed with.
                    result.RagioneSociale = proprieta.Match(x => x.RagioneSociale, result.RagioneSociale);
                }
            }

            return result;
        }

        /// <summary>
        /// A missing centre comes back as a Nothing result, not an empty model, so callers can tell
        /// "not found" apart from "found with empty fields". The found case also carries Id, codes,
        /// ERP name, the light flag and the SMS account.
        /// </summary>
        public async Task<Maybe<DettaglioCentro>> DettaglioCentroAsync(Identity id)
        {
            Maybe<DettaglioCentro> result;

            var centro = await BuildQuery().FirstOrDefaultAsync(c => c.Id == id);
            if (centro is not null)
            {
                var proprieta = await proprietaQuery.FindByIdAsync(centro.IdProprieta);

                result = new DettaglioCentro
                {
                    Id = centro.Id.Value,
                    Cap = centro.Recapito.Cap.Valore,
                    Comune = centro.Recapito.Comune,
                    Indirizzo = centro.Recapito.Indirizzo,
                    Localita = centro.Recapito.Localita ?? string.Empty,
                    Nazione = centro.Recapito.Nazione,
                    NumeroCivico = centro.Recapito.NumeroCivico,
                    Provincia = centro.Recapito.Provincia,
                    
                    Email = centro.Email.Match(x => x.IndirizzoEmail, string.Empty),
                    Telefono = centro.Telefono.Match(x => x, string.Empty),
                    CodiceCentro = centro.CodiceCentro.Codice,
                    NomeCentro = centro.NomeCentro.Valore,
                    NomeBreveCentro = centro.NomeBreveCentro.Else(string.Empty),
                    NomeErp = centro.NomeErp.Match(x => x, string.Empty),
                    UsaVersioneLight = centro.UsaVersioneLight,
                    CodiceProprieta = proprieta.Match(x => x.CodiceProprieta, string.Empty),
                    TestoIntroduttivoRecensioniGoogle = centro.TestoIntroduttivoRecensioniGoogle.Else(string.Empty),
                    LinkRecensioniGoogle = centro.LinkRecensioniGoogle.Else(string.Empty),
                    AccountSms = centro.AccountSms.Else(string.Empty)
                }.ToMaybe();
            }
            else
            {
                result = new Nothing<DettaglioCentro>();
            }

            return result;
        }
        
        /// <summary>
        /// Maps each centre's Guid to a label that joins its name and code. For example, a centre
        /// named Milano with code MI01 becomes "Milano (MI01)". The query is sorted by name and
        /// then by code before it is materialised.
        /// </summary>
        public async Task<Dictionary<Guid, string>> DropDownCentriAsync() => await BuildQuery()
                                                                                    .OrderBy(x => x.NomeCentro)
                                                                                    .ThenBy(x => x.CodiceCentro)
                                                                                    .ToDictionaryAsync(x => x.Id.Value, x => $"{x.NomeCentro.Valore} ({x.CodiceCentro.Codice})");
    }
}
