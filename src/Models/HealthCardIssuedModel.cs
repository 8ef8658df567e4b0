/*
 * Assigns a franchise model gold, silver and platinum card serial ranges over a date span, with a
 * status string.
 */
using System;

namespace RennoVex.Models
{
    public partial class HealthCardIssuedModel
    {
        public int Id { get; set; }
        public string FranchiseModelsId { get; set; }
        /// <summary>
        /// Each range is a start string and an end string; nothing here checks that a start comes
        /// before its end or that ranges don't overlap.
        /// </summary>
        public string GoldStartingSeries { get; set; }
        public string GoldEndingSeries { get; set; }
        public string SilverStartingSeries { get; set; }
        public string SilverEndingSeries { get; set; }
        public string PlatinumStartingSeries { get; set; }
        public string PlatinumEndingSeries { get; set; }
        public DateTime StartingDate { get; set; }
        public DateTime EndingDate { get; set; }
        public string Status { get; set; }

        public virtual FranchiseModel FranchiseModels { get; set; }
    }
}
