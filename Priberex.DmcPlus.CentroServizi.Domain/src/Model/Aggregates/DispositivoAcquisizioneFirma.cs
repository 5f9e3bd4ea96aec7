/*
 * Represents a signature-capture device that belongs to a centre, with a name and a password
 * string stored as given. The time of last activity is set when the object is created and
 * refreshed by each rename or password change.
 */
using Priberex.DddInfrastructure.Core;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class DispositivoAcquisizioneFirma : AggregateRoot
	{
		public Identity IdCentro { get; private set; }
		public string Nome { get; private set; }
		public string Password { get; private set; }
		/// <summary>
		/// The property initializer reads the system clock when the object is constructed, so a new
		/// device starts out with its creation time.
		/// </summary>
		public Instant DataUltimaAttivita { get; private set; } = SystemClock.Instance.GetCurrentInstant();
		
		private DispositivoAcquisizioneFirma(Identity id, Identity idCentro, string nome, string password) : base(id)
		{
			IdCentro = idCentro;
			Nome = nome;
			Password = password;
		}

		internal DispositivoAcquisizioneFirma(Identity id, Centro centro, string nome, string password) : this(id, centro.Id, nome, password)
		{
			
		}

		public void ModificaNome(string nome)
		{
			Nome = nome;
			// Any change to the name counts as activity and moves the timestamp to now, taken from
			// the system clock.
			DataUltimaAttivita = SystemClock.Instance.GetCurrentInstant();
		}

		public void ModificaPassword(string password)
		{
			Password = password;
			DataUltimaAttivita = SystemClock.Instance.GetCurrentInstant();
		}
	}
}
