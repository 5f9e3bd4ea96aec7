/*
 * Tracks a background operation by name, with its parameter type and parameters serialized as
 * JSON, plus status, result and start and end times. A new operation is New with result
 * NotAvailable. SetRunning and the two SetCompleted methods move it forward and stamp the times
 * from the local clock.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates
{
	public class LongRunningOperation : AuditedAggregateRoot
	{
		public string Name { get; set; }
		/// <summary>
		/// Together with ParametersJson, this records what type the JSON parameters were serialized
		/// from.
		/// </summary>
		public Type ParametersType { get; set; }
		public string ParametersJson { get; set; }
		public LongRunningOperationStatus Status { get; set; } = LongRunningOperationStatus.New;
		public LongRunningOperationResult Result { get; set; } = LongRunningOperationResult.NotAvailable;
		/// <summary>
		/// Both times stay Nothing until the matching state method runs.
		/// </summary>
		public Maybe<LocalDateTime> StartDateTime { get; set; } = new Nothing<LocalDateTime>();
		public Maybe<LocalDateTime> EndDateTime { get; set; } = new Nothing<LocalDateTime>();


		public LongRunningOperation(Identity id, string name, Type parametersType, string parametersJson) : base(id)
		{
			Name = name;
			ParametersType = parametersType;
			ParametersJson = parametersJson;
		}

		/// <summary>
		/// Does not check the current status; all properties also have public setters, so any
		/// ordering is left to the caller.
		/// </summary>
		public void SetRunning()
		{
			Status = LongRunningOperationStatus.Running;
			// Uses the machine's local time with no zone or offset attached.
			StartDateTime = LocalDateTime.FromDateTime(DateTime.Now).ToMaybe();
		}
		
		public void SetCompletedOk()
		{
			Status = LongRunningOperationStatus.Completed;
			Result = LongRunningOperationResult.Ok;
			EndDateTime = LocalDateTime.FromDateTime(DateTime.Now).ToMaybe();
		}
		
		/// <summary>
		/// Like SetCompletedOk, but records the Error result; in both cases the status is Completed
		/// and the outcome is told apart only by Result.
		/// </summary>
		public void SetCompletedError()
		{
			Status = LongRunningOperationStatus.Completed;
			Result = LongRunningOperationResult.Error;
			EndDateTime = LocalDateTime.FromDateTime(DateTime.Now).ToMaybe();
		}
	}
}
