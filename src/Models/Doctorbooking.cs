/*
 * A doctor's bookings for one date, with five slot fields held as text; DoctorId holds the
 * doctor's ApplicationUserId.
 */
using System;

namespace RennoVex.Models
{
    public partial class Doctorbooking
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public DateTime Bookingdate { get; set; }
        public string Slot1 { get; set; }
        public string Slot2 { get; set; }
        public string Slot3 { get; set; }
        public string Slot4 { get; set; }
        public string Slot5 { get; set; }
    }
}
