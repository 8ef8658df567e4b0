/*
 * Records one patient's booking of a doctor's schedule slot. It keeps both the raw key values and
 * the linked DoctorAppointmentSchedule, DoctorProfile and PatientProfile objects.
 */
using System;

namespace RennoVex.Models
{
    public partial class DoctorBookedAppointment
    {
        public int Id { get; set; }
        public string DoctorProfileId { get; set; }
        public string PatientProfileId { get; set; }
        public int DoctorAppointmentScheduleId { get; set; }
        public DateTime SlotDate { get; set; }
        /// <summary>
        /// The time is text kept apart from SlotDate, so combining them into one moment needs
        /// parsing.
        /// </summary>
        public string SlotTime { get; set; }
        public DateTime BookingDate { get; set; }
        /// <summary>
        /// Type and Status are free strings with no allowed values enforced here.
        /// </summary>
        public string Type { get; set; }
        public string Status { get; set; }

        public virtual DoctorAppointmentSchedule DoctorAppointmentSchedule { get; set; }
        public virtual DoctorProfile DoctorProfile { get; set; }
        public virtual PatientProfile PatientProfile { get; set; }
    }
}
