/*
 * Pairs a doctor's login and logout times. Both are non-nullable, so an unset time reads as
 * DateTime.MinValue.
 */
using System;

namespace RennoVex.Models
{
    public partial class DoctorLogoutCheck
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public DateTime DateTimeOfLogin { get; set; }
        public DateTime DateTimeOfLogout { get; set; }

        public virtual DoctorProfile Doctor { get; set; }
    }
}
