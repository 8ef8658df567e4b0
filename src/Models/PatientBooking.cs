/*
 * One appointment a patient books with a doctor: type, medium, slot time, appointment date,
 * booking date and a text status.
 */
using System;

namespace RennoVex.Models
{
    public partial class PatientBooking
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string DoctorId { get; set; }
        public string AppointmentType { get; set; }
        public string Appointmentmedium { get; set; }
        /// <summary>
        /// The slot's time as DoctorSlot.Time holds it, for example "09:30".
        /// </summary>
        public string BookingSlot { get; set; }
        public DateTime AppointmentDate { get; set; }
        /// <summary>
        /// Held as text, unlike the two DateTime fields around it.
        /// </summary>
        public string Appointmentupdatedate { get; set; }
        public DateTime BookingDate { get; set; }
        public string Status { get; set; }
    }
}
