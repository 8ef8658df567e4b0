/*
 * One consultation between a patient and a doctor on a date, with free-text complaint, diagnosis,
 * prescription, tests and remarks.
 */
using System;

namespace RennoVex.Models
{
    public partial class Consultation
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string DoctorId { get; set; }
        public DateTime ConsultationDate { get; set; }
        public string ConsultationType { get; set; }
        public string Complaint { get; set; }
        public string Diagnosis { get; set; }
        public string Prescription { get; set; }
        public string Tests { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// Reached through DoctorId, which holds the doctor's ApplicationUserId, DoctorProfile's
        /// key.
        /// </summary>
        public virtual DoctorProfile Doctor { get; set; }
    }
}
