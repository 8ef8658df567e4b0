using System;

namespace RennoVex.Models
{
    public partial class WeeklySubscription
    {
        public int Id { get; set; }
        public string PatientProfileId { get; set; }
        public int InsuranceProductId { get; set; }
        public DateTime ActiveDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        /// <summary>
        /// The calls left; the product's limits give the totals.
        /// </summary>
        public int VideoCalls { get; set; }
        public int VoiceCalls { get; set; }

        public virtual InsuranceProduct InsuranceProduct { get; set; }
    }
}
