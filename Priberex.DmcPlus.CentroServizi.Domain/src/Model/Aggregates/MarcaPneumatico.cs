/*
 * Represents a tyre brand with a name and a display order.
 */
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class MarcaPneumatico : AuditedAggregateRoot
	{
		/// <summary>
		/// Starts at 1, and no method here changes it.
		/// </summary>
		public int Ordine { get; private set; } = 1;
		public string Nome { get; private set; }

		internal MarcaPneumatico(Identity id, string nome) : base(id)
		{
			Nome = nome;
		}

		/// <summary>
		/// Returns the name, so a brand shows as its name when formatted or printed.
		/// </summary>
		public override string ToString()
		{
			return Nome;
		}
	}
}
