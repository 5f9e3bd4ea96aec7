using Priberex.DmcPlus.Application.Services.Commands;
using Priberex.DmcPlus.CentroServizi.Contracts.QueryModels;
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;
using System;

namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Work order operations: creation, linked customer, vehicle and appointment, jobs, tyres, notes,
/// detected problems, signature, acceptance, cancellation and restore.
/// </summary>
public interface ISchedaDiLavoroCommandService
{
   /// <summary>
   /// Crea o aggiorna un <see cref="SchedaDiLavoro"/> con i valori forniti
   /// </summary>
   /// <param name="command">Il comando atto alla creazione o all'aggiornamento della scheda di lavoro</param>
   Task<RisultatoOperazione> CreaAggiornaSchedaLavoroAsync(CreaModificaSchedaLavoroCommand command);

   /// <summary>
   /// Crea o aggiorna un <see cref="SchedaDiLavoro"/> con i lavori pneumatici forniti
   /// </summary>
   /// <param name="command">Il comando atto alla creazione o all'aggiornamento della scheda di lavoro</param>
   Task<RisultatoOperazione> CreaAggiornaLavoriPneumaticiSchedaLavoroAsync(CreaModificaLavoriPneumaticiCommand command);

   /// <summary>
   /// Cancella un <see cref="SchedaDiLavoro"/> con i valori forniti
   /// </summary>
   /// <param name="command">Il comando atto alla cancellazione della scheda di lavoro</param>
   Task<RisultatoOperazione> CancellaSchedaLavoroAsync(EliminaSchedaDiLavoroCommand command);

   /// <summary>
   /// Crea una <see cref="SchedaDiLavoro"/> 
   /// </summary>
   /// <param name="command">Il comando atto alla creazione della scheda di lavoro</param>
   Task<Guid> CreaSchedaDiLavoroAsync(CreaSchedaDiLavoroDaClienteCommand command);

   /// <summary>
   /// Crea una <see cref="SchedaDiLavoro"/> 
   /// </summary>
   /// <param name="command">Il comando atto alla creazione della scheda di lavoro</param>
   Task<Guid> CreaSchedaDiLavoroAsync(CreaSchedaDiLavoroDaVeicoloCommand command);

   /// <summary>
   /// Cambia il <see cref="Cliente"/> associato alla <see cref="SchedaDiLavoro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica della scheda di lavoro</param>
   Task CambiaClienteSchedaDiLavoroAsync(CambiaClienteSchedaDiLavoroCommand command);

   /// <summary>
   /// Cambia il <see cref="Veicolo"/> associato alla <see cref="SchedaDiLavoro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica della scheda di lavoro</param>
   Task CambiaVeicoloSchedaDiLavoroAsync(CambiaVeicoloSchedaDiLavoroCommand command);

   /// <summary>
   /// Modifica i dati dell'<see cref="Appuntamento"/> associato alla <see cref="SchedaDiLavoro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica dei dati appuntamento</param>
   Task ModificaAppuntamentoAsync(ModificaAppuntamentoCommand command);

   /// <summary>
   /// Light variant of the appointment update, with its own reduced command.
   /// </summary>
   Task ModificaAppuntamentoLightAsync(ModificaAppuntamentoSchedaLightCommand command);

   /// <summary>
   /// Modifica i dati dell'<see cref="InspezioneVeicolo"/> associato alla <see cref="SchedaDiLavoro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica dei dati dell'ispezione del veicolo</param>
   Task ModificaIspezioneVeicoloAsync(ModificaIspezioneVeicoloCommand command);

   /// <summary>
   /// Sposta una <see cref="SchedaDiLavoro"/> nella lista <see cref="SchedeDiLavoroDaFare"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica della scheda di lavoro</param>
   Task SpostaSchedDiLavoroInVeicoliDaFareAsync(SpostaSchedaDiLavoroInVeicoliDaFareCommand command);

   /// <summary>
   /// Sposta una <see cref="SchedaDiLavoro"/> nella lista <see cref="SchedeDiLavoroTerminate"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica della scheda di lavoro</param>
   Task SpostaSchedDiLavoroInVeicoliTerminatiAsync(SpostaSchedaDiLavoroInVeicoliTerminatiCommand command);

   /// <summary>
   /// Light variant of moving the work order to finished vehicles. It takes the same command as the
   /// full version.
   /// </summary>
   Task SpostaSchedDiLavoroInVeicoliTerminatiLightAsync(SpostaSchedaDiLavoroInVeicoliTerminatiCommand command);

   /// <summary>
   /// Modifica i dati del <see cref="Veicolo"/> associato alla <see cref="SchedaDiLavoro"/>
   /// </summary>
   /// <param name="command">Il comando atto alla modifica dei dati del veicolo</param>
   Task<RisultatoModificaVeicolo> ModificaVeicoloSchedaDiLavoroAsync(ModificaVeicoloCommand command, Guid idSchedaDiLavoro);

   /// <summary>
   /// Aggiunge i lavori approvati dal cliente a quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto ad aggiungere i lavori approvati alla scheda di lavoro</param>
   Task AggiungiLavori(AggiungiLavoriSchedaDiLavoroCommand command);

   /// <summary>
   /// Aggiunge i lavori suggeriti dai tecnici a quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto ad aggiungere i lavori suggeriti alla scheda di lavoro</param>
   Task AggiungiLavoriAggiuntiDaTecnico(AggiungiLavoriSchedaDiLavoroCommand command);

   /// <summary>
   /// Cancella un lavoro dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a cancellare un lavoro dalla scheda di lavoro</param>
   Task EliminaLavoro(EliminaLavoroSchedaDiLavoroCommand command);

   /// <summary>
   /// Cancella un lavoro suggerito dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a cancellare un lavoro suggerito dalla scheda di lavoro</param>
   Task EliminaLavoroAggiuntoDaTecnico(EliminaLavoroSchedaDiLavoroCommand command);

   /// <summary>
   /// Modifica un lavoro dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a modificare un lavoro dalla scheda di lavoro</param>
   Task ModificaLavoro(ModificaLavoroCommand command);

   /// <summary>
   /// Modifica un lavoro suggerito dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a modificare un lavoro suggerito dalla scheda di lavoro</param>
   Task ModificaLavoroAggiuntoDaTecnico(ModificaLavoroCommand command);

   /// <summary>
   /// Modifica un lavoro addizionale dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a modificare un lavoro addizionale della scheda di lavoro</param>
   Task ModificaLavoroAddizionale(ModificaLavoroCommand command);

   /// <summary>
   /// Aggiunge lavori pneumatici approvati dal cliente a quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto ad aggiungere i lavori pneumatici approvati alla scheda di lavoro</param>
   Task AggiungiLavoroPneumatici(CreaLavoroPneumaticiCommand command);

   /// <summary>
   /// Modifica un lavoro pneumatici dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a modificare un lavoro pneumatici dalla scheda di lavoro</param>
   Task ModificaLavoroPneumatici(ModificaLavoroPneumaticiCommand command);

   /// <summary>
   /// Handles the tyres of the work order without updating the master check.
   /// </summary>
   Task GestisciPneumatici(GestisciPneumaticiCommand command);

   /// <summary>
   /// Same as GestisciPneumatici, and also updates the master check with the tyre data.
   /// </summary>
   Task GestisciPneumaticiEAggiornaMasterCheck(GestisciPneumaticiCommand command);

   /// <summary>
   /// Modifica un lavoro eseguito dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a eseguire un lavoro dalla scheda di lavoro</param>
   Task ModificaEseguitoLavori(ModificaEseguitoLavoroCommand command);

   /// <summary>
   /// Modifica un lavoro eseguito suggerito dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a eseguire un lavoro suggerito dalla scheda di lavoro</param>
   Task ModificaEseguitoLavoriAggiuntiDaTecnico(ModificaEseguitoLavoroCommand command);

   /// <summary>
   /// Modifica un lavoro eseguito addizionale dalla lista di quelli da fare.
   /// </summary>
   /// <param name="command">Il comando atto a eseguire un lavoro addizionale dalla scheda di lavoro</param>
   Task ModificaEseguitoLavoriAddizionali(ModificaEseguitoLavoroCommand command);

   /// <summary>
   /// Imposta le note nella scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare le note</param>
   Task ModificaNoteClienteAsync(ModificaNoteCommand command);

   /// <summary>
   /// Imposta le note interne nella scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare le note interne</param>
   Task ModificaNoteInterneAsync(ModificaNoteCommand command);

   /// <summary>
   /// Imposta un problema rilevato come accettato in scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare l'accettazione dei problemi rilevati</param>
   Task ImpostaProblemaRilevatoAccettatoAsync(ModificaProblemiRilevatiCommand command);

   /// <summary>
   /// Imposta un problema rilevato come rifiutato o posticipato in scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare il rifiuto o il posticipo dei problemi rilevati</param>
   Task ImpostaProblemaRilevatoRifutatoOPosticipatoAsync(ModificaProblemiRilevatiCommand command);

   /// <summary>
   /// Completa i lavori nella scheda di lavoro, una volta accettati dal cliente
   /// </summary>
   /// <param name="command">Il comando atto a completare i lavori della scheda di lavoro</param>
   Task CompletaLavoriAsync(CompletaLavoriCommand command);

   /// <summary>
   /// Inserisce una firma nella scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare la firma</param>
   Task ModificaFirmaAsync(ModificaFirmaSchedaDiLavoroCommand command);

   /// <summary>
   /// Imposta l'accettazione dei lavori nella scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a impostare l'accettazione dei lavori</param>
   Task ModificaAccettazioneLavoriAsync(ModificaAccettazioneLavoriSchedaDiLavoroCommand command);

   /// <summary>
   /// Imposta la cancellazione di una scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a cancellare la scheda di lavoro</param>
   Task CancellaSchedaDiLavoroAsync(CancellaSchedaDiLavoroCommand command);

   /// <summary>
   /// Imposta il ripristino di una scheda di lavoro
   /// </summary>
   /// <param name="command">Il comando atto a ripristinare la scheda di lavoro</param>
   Task RipristinaSchedaDiLavoroAsync(RipristinaSchedaDiLavoroCommand command);
}
