namespace RennoVex.Models
{
    public partial class Doctorbookingschedule
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public string WeekDay { get; set; }
        /// <summary>
        /// "HH:mm:ss", for example "09:30:00"; DoctorSlot.Time holds the same time as "09:30".
        /// </summary>
        public string SlotTime { get; set; }
        public string Slot1 { get; set; }
        public string Slot2 { get; set; }
        public string Slot3 { get; set; }
        public string Slot4 { get; set; }
        public string Slot5 { get; set; }
    }
}
