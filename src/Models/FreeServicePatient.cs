/*
 * Tracks a patient's use of a promotional free service: status, activation and expiry dates, and
 * video and voice call counts.
 */
using System;

namespace RennoVex.Models
{
    public partial class FreeServicePatient
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string PromotionalStatus { get; set; }
        public DateTime ActivationDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        /// <summary>
        /// Int counts, which read as zero when unset.
        /// </summary>
        public int VideoCall { get; set; }
        public int VoiceCall { get; set; }
        public string FreeServiceId { get; set; }

        public virtual PatientProfile Patient { get; set; }
    }
}
