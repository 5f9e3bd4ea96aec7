/*
 * Loads one work order, its master check and, optionally, the vehicle detail into instance fields,
 * then answers tyre and wheel lookups from that cached state. InitBaseComponents clears the fields
 * so that LoadData fetches them again. The getters then read the light work order's tyre list, the
 * vehicle's tyre positions and the master check's tyre, brake and emergency-brake controls. Any
 * getter that reads masterCheck needs a successful load first. GetAnterioriPneumatici and
 * GetPosizione also need the vehicle detail, loaded with addVeicolo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.Queries;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Priberex.DmcPlus.CentroServizi.Domain.Services;
using Microsoft.EntityFrameworkCore;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Queries.PostgreSQL
{
    public partial class MasterCheckQuery : EFAggregateRootQuery<MasterCheck>, IMasterCheckQuery
    {
        /// <summary>
        /// Drops the data of the previous call, then loads it again through LoadData for this work
        /// order, so each public call reads only its own work order.
        /// </summary>
        private Task<bool> InitBaseComponents(Identity idSchedaDiLavoro, bool useFullScheda = false, bool addVeicolo = false)
        {
            // LoadData skips the work orders and the master check when their fields are already
            // set, so clearing them here keeps values from a previous work order from being
            // reused.
            this.schedaDiLavoroFull = null;
            this.schedaDiLavoro = null;
            this.masterCheck = null;
            this.dettaglioVeicolo = null;
            return this.LoadData(idSchedaDiLavoro, useFullScheda, addVeicolo);
        }

        /// <summary>
        /// The full work order is used for the tyre positions only when GetPosizione asks for it.
        /// </summary>
        private readonly bool useNewFlow = false;

        /// <summary>
        /// Tyre positions of the loaded vehicle; null until its detail is loaded.
        /// </summary>
        private VeicoloAttrezzatura veicoloAttrezzatura =>
            this.dettaglioVeicolo == null ? null : new VeicoloAttrezzatura(TipoVeicolo.ParseCodice(this.dettaglioVeicolo.Tipo));

        /// <summary>
        /// Tyres of the light work order, in use ("I") and removed ("S"); empty until it is loaded.
        /// </summary>
        private IEnumerable<MasterCheckSchedaDiLavoroPneumaticoViewModel> ListPneumatici =>
            this.schedaDiLavoro?.Pneumatici ?? Enumerable.Empty<MasterCheckSchedaDiLavoroPneumaticoViewModel>();

        /// <summary>
        /// Fetches only what is still null: the full work order when useFullScheda is set,
        /// otherwise the light one, then the master check. The result is true only when a work
        /// order and the master check are present, plus the vehicle detail if addVeicolo was asked.
        /// </summary>
        public async Task<bool> LoadData(
            Identity idSchedaDiLavoro, 
            bool useFullScheda = false,
            bool addVeicolo = false)
        {
            if (this.schedaDiLavoroFull == null && useFullScheda)
            {
                this.schedaDiLavoroFull = await this.schedaDiLavoroFullQuery.SchedaDiLavoroByIdAsync(idSchedaDiLavoro);
            }
            
            if (this.schedaDiLavoro == null && !useFullScheda)
            {
                this.schedaDiLavoro = await this.schedaDiLavoroQuery.MasterCheckSchedaDiLavoroByIdAsync(idSchedaDiLavoro);
            }

            if (this.masterCheck == null)
            {
                // Takes the first master check from BuildQuery whose IdSchedaDiLavoro matches, or
                // null when there is none, which makes the result false.
                this.masterCheck = await this.BuildQuery().FirstOrDefaultAsync(x => x.IdSchedaDiLavoro == idSchedaDiLavoro);
            }

            if (addVeicolo)
            {
                // Unlike the steps above, this runs on every call with addVeicolo, whether or not
                // a detail is already loaded.
                await this.LoadDettaglioVeicolo();
            }

            return (this.schedaDiLavoro != null || this.schedaDiLavoroFull != null)
             && this.masterCheck != null
             && (!addVeicolo || this.dettaglioVeicolo != null);
        }
        
        public List<MasterCheckSchedaDiLavoroPneumaticoViewModel> GetAnterioriPneumatici()
        {
            List<MasterCheckSchedaDiLavoroPneumaticoViewModel> anteriori = new List<MasterCheckSchedaDiLavoroPneumaticoViewModel>();
            // Front slots are the first ceil(n/2) of the n positions, and slot parity picks the
            // side. With 4 positions, slots 0 and 1 take the first AnterioreSinistro and
            // AnterioreDestro tyre of either kind. A slot with no match adds null, and fewer than
            // 2 positions give an empty list.
            if ((this.veicoloAttrezzatura.PosizioniPneumatici.Count/2) > 0)
            {
                for (var i = 0; i < ((this.veicoloAttrezzatura.PosizioniPneumatici.Count/2) +
                                     (this.veicoloAttrezzatura.PosizioniPneumatici.Count%2)); i++)
                {
                    anteriori.Add(this.ListPneumatici.FirstOrDefault(x =>
                        x.Posizione == (i % 2 == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro)));
                }
            }
            return anteriori;
        }
        public List<MasterCheckSchedaDiLavoroPneumaticoViewModel> GetPosterioriPneumatici()
        {
            List<MasterCheckSchedaDiLavoroPneumaticoViewModel> posteriori = new List<MasterCheckSchedaDiLavoroPneumaticoViewModel>();
            // Unlike the front list, a missing vehicle detail gives an empty list here.
            if (this.veicoloAttrezzatura != null && (this.veicoloAttrezzatura.PosizioniPneumatici.Count/2) > 0)
            {
                // Rear slots run from ceil(n/2) to n-1, and parity still picks the side. With 4
                // positions, i = 2 gives PosterioreSinistro and i = 3 PosterioreDestro. With 5
                // positions, i = 3 gives the right side and i = 4 the left.
                for (var i = (((this.veicoloAttrezzatura.PosizioniPneumatici.Count/2) +
                              (this.veicoloAttrezzatura.PosizioniPneumatici.Count%2)));
                    i < this.veicoloAttrezzatura.PosizioniPneumatici.Count;
                    i++)
                {
                    posteriori.Add(this.ListPneumatici.FirstOrDefault(x =>
                        x.Posizione == (i % 2 == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro)));
                }
            }
            return posteriori;
        }
        public List<ControlloPneumatico> GetControlliPneumaticiByPneumatico(MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        {
            // A null tyre is compared as Identity.Empty, so it returns the controls whose
            // IdPneumatico equals Identity.Empty.
            return this.masterCheck.ControlliPneumatici.Where(m => m.IdPneumatico == (pneumatico != null ? pneumatico.Id : Identity.Empty)).ToList();
        }
        /// <summary>
        /// Uses the full work order's positions when useNewFlow, which is fixed to false, or
        /// useSchedaFull is set; schedaDiLavoroFull must then have been loaded with useFullScheda.
        /// Otherwise it uses the vehicle detail's positions. i indexes the position list directly.
        /// </summary>
        public ValueObject<PosizionePneumatico> GetPosizione(int i, Boolean first, Boolean useSchedaFull) =>
        (this.useNewFlow || useSchedaFull ? schedaDiLavoroFull.VeicoloAttrezzatura : veicoloAttrezzatura).PosizioniPneumatici[i];
        
        public MasterCheckSchedaDiLavoroPneumaticoViewModel GetAnteriorePneumatico(int i, int numeroPneumaticiAnteriori)
        {
            // Matches the first tyre of kind "I" whose position equals the one
            // GetPosizioneValueObjects gives for slot i, with the front flag set.
            return this.ListPneumatici.FirstOrDefault(x => x.Tipo == "I" && x.Posizione == GetPosizioneValueObjects(i, numeroPneumaticiAnteriori, true) );
        }
        /// <summary>
        /// Returns the first control for the tyre's id; a null tyre looks up Identity.Empty.
        /// </summary>
        public ControlloPneumatico GetControlliPneumatico(MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico)
        => this.masterCheck.ControlliPneumatici.FirstOrDefault(m => m.IdPneumatico == (pneumatico != null ? pneumatico.Id : Identity.Empty));
        
        /// <summary>
        /// i picks the side: 0 gives the left front wheel, and any other value gives the right one.
        /// </summary>
        public ControlloFrenoRuota GetControlliFrenazioneAnteriore(int i) =>
            this.masterCheck.ControlliFreniRuota.FirstOrDefault(m=>
                m.PosizionePneumatico == (i == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro));
        
        /// <summary>
        /// Same side rule as the front lookup, applied to the rear wheels.
        /// </summary>
        public ControlloFrenoRuota GetControlliFrenazionePosteriore(int i) =>
            this.masterCheck.ControlliFreniRuota.FirstOrDefault(m=>
                m.PosizionePneumatico == (i == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro));
        
        public MasterCheckSchedaDiLavoroPneumaticoViewModel GetPosterioirePneumatico(int i, int numeroPneumaticiPosteriori)
        {
            // Same search as GetAnteriorePneumatico, with the front flag cleared for rear slots.
            return this.ListPneumatici.FirstOrDefault(x => x.Tipo == "I" && x.Posizione == GetPosizioneValueObjects(i, numeroPneumaticiPosteriori, false));
        }
        /// <summary>
        /// Same side rule as the service-brake lookups, but searches the emergency-brake controls.
        /// </summary>
        public ControlloFrenoRuota GetControlliFrenazioneEmergenzaAnteriore(int i) =>
            this.masterCheck.ControlliFreniEmergenza.FirstOrDefault(m=>
                m.PosizionePneumatico == (i == 0 ? PosizionePneumatico.AnterioreSinistro : PosizionePneumatico.AnterioreDestro));
        
        public ControlloFrenoRuota GetControlliFrenazioneEmergenzaPosteriore(int i) =>
            this.masterCheck.ControlliFreniEmergenza.FirstOrDefault(m=>
                m.PosizionePneumatico == (i == 0 ? PosizionePneumatico.PosterioreSinistro : PosizionePneumatico.PosterioreDestro));
        
        public MasterCheckSchedaDiLavoroPneumaticoViewModel GetSteroAnteriorePneumatico(int i, int numeroPneumaticiAnteriori)
        {
            // Same position search as GetAnteriorePneumatico, restricted to tyres of kind "S".
            return this.ListPneumatici.FirstOrDefault(x =>
                x.Tipo == "S" && x.Posizione == GetPosizioneValueObjects(i, numeroPneumaticiAnteriori, true));
        }
        /// <summary>
        /// Searches the same ControlliPneumatici list by tyre id as GetControlliPneumatico, so the
        /// result depends only on the tyre passed.
        /// </summary>
        public ControlloPneumatico GetControlliStectorPneumatico(MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico) =>
            this.masterCheck.ControlliPneumatici.FirstOrDefault(m => m.IdPneumatico == (pneumatico != null ? pneumatico.Id : Identity.Empty));

        public MasterCheckSchedaDiLavoroPneumaticoViewModel GetSteroPosterioirePneumatico(int i, int numeroPneumaticiPosteriori)
        {
            // Rear counterpart of GetSteroAnteriorePneumatico, with the front flag cleared.
            return this.ListPneumatici.FirstOrDefault(x => x.Tipo == "S" && x.Posizione == GetPosizioneValueObjects(i, numeroPneumaticiPosteriori, false));
        }
        /// <summary>
        /// Same tyre-id lookup as GetControlliStectorPneumatico, over the same control list.
        /// </summary>
        public ControlloPneumatico GetControlliStectorPosteriorePneumatico(MasterCheckSchedaDiLavoroPneumaticoViewModel pneumatico) =>
            this.masterCheck.ControlliPneumatici.FirstOrDefault(m => m.IdPneumatico == (pneumatico != null ? pneumatico.Id : Identity.Empty));
    }
}
