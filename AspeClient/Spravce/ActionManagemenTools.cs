/*
 * Holds one maintenance task's schedule, its change flag and the firm code it belongs to.
 */
using AspeSdilene.Enums;
using System;
namespace AspeClient.Spravce
{
    internal class ActionManagemenTools
    {
        public bool StartPlan { get; set; }
        public DateTime StartTime { get; set; }
        public RepeaterManagementTools RepeatOption { get; set; }
        public bool IsChanged { get; set; }
        public int FirmCode { get; set; }

        /// <summary>
        /// Packs the plan flag, start time and repeat value as int, in that order.
        /// </summary>
        public object[] GetArrayForUpdate()
        {
            return new object[]
            {
                StartPlan,
                StartTime,
                (int)RepeatOption
            };
        }
    }
}
