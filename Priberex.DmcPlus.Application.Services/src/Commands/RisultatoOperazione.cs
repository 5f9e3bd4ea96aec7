/*
 * Result of a command: an Identificativo built from an aggregate's id, codes and versions, plus
 * the operation that was carried out. The public constructor keeps the property defaults, so a
 * result created without an aggregate reports OperazioneNonConsentita and an empty Identificativo.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using IGestioneVersioni = Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.IGestioneVersioni;

namespace Priberex.DmcPlus.Application.Services.Commands
{
    public class RisultatoOperazione
    {
        public RisultatoOperazione()
        {
        }

        /// <summary>
        /// Missing CRM and ERP codes and versions fall back to string.Empty through Match and Else,
        /// and Version is turned into text with ToString.
        /// </summary>
        internal RisultatoOperazione(IGestioneVersioni aggregato, OperazioneEffettuata operazione)
        {
            Identificativo = new Identificativo(
                aggregato.Id.Value,
                aggregato.CodiceCrm.Match(x => x.Codice, string.Empty),
                aggregato.CodiceErp.Match(x => x.Codice, string.Empty),
                aggregato.Version.ToString(), 
                aggregato.CrmVersion.Else(string.Empty), 
                aggregato.ErpVersion.Else(string.Empty));

            OperazioneEffettuata = operazione;
        }
        
        public Identificativo Identificativo { get; set; } = new();
        public OperazioneEffettuata OperazioneEffettuata { get; set; } = OperazioneEffettuata.OperazioneNonConsentita;
    }
}
