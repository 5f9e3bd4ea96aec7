using Priberex.DmcPlus.Application.Services.Commands;


namespace Priberex.DmcPlus.Application.Services.CommandServices;

/// <summary>
/// Changes the configuration of a centre.
/// </summary>
public interface IConfigurazioneCentroCommandService
{
    /// <summary>
    /// Modifica una <see cref="ConfigurazioneCentro"/>
    /// </summary>
    /// <param name="command">Il comando da eseguire per la modifica della configurazione</param>
    Task ModificaConfigurazioneAsync(ModificaConfigurazioneCentroCommand command);

    /// <summary>
    /// Commuta l'utilizzo del template master check per il centro corrente
    /// </summary>
    /// <param name="command">Comando per commutare l'utilizzo del template master check</param>
    Task CommutaUtilizzoTemplateMasterCheckPerCentroCorrenteAsync(CommutaUtilizzoTemplateMasterCheckPerCentroCommand command);
}
