/*
 * Holds call statistics for one date and week number: total and connected calls, prescriptions,
 * counselling, info, average talk time, ailments, and splits by gender and time of day.
 */
using System;

namespace RennoVex.Models
{
    public partial class Eh
    {
        public int Id { get; set; }
        /// <summary>
        /// All counts are strings, so sums or averages across records need parsing first.
        /// </summary>
        public string TotalCall { get; set; }
        public string ConnectedCalls { get; set; }
        public string Prescriptions { get; set; }
        public string Counselling { get; set; }
        public string Info { get; set; }
        public string AvgTalkTime { get; set; }
        public string Ailments { get; set; }
        public string FemaleCalls { get; set; }
        public string MaleCalls { get; set; }
        public string Calls9to9 { get; set; }
        public string NightCalls { get; set; }
        public DateTime DateTime { get; set; }
        public int WeekNumber { get; set; }
    }
}
