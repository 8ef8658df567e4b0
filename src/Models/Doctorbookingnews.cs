/*
 * Books a doctor for one date against a Doctorbookingschedule slot, referenced both by SlotId and
 * by the Slot object.
 */
using System;

namespace RennoVex.Models
{
    public partial class Doctorbookingnews
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public DateTime Bookingdate { get; set; }
        public int SlotId { get; set; }

        public virtual DoctorProfile Doctor { get; set; }
        public virtual Doctorbookingschedule Slot { get; set; }
    }
}
