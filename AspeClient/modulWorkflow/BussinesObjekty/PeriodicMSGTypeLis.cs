/*
 * Pairs a display label with a PeriodicMSGType value, so TaskBo can offer a list of periodic
 * message choices to select from.
 */
using System;
using AspeClient.modulWorkflow.PomocneEnumy;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
	[Serializable]
	public class PeriodicMSGTypeLis
	{
		public string Name { get; set; }

		public PeriodicMSGType Type { get; set; }

		public PeriodicMSGTypeLis(string name, PeriodicMSGType type)
		{
			Name = name;
			Type = type;
		}
	}
}
