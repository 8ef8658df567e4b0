/*
 * Plain data holder for a doctor's specialty, profile message, profile photo and online status.
 */
namespace RennoVex.Models
{
    public partial class DoctorAdditionalInformation
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public string Specialty { get; set; }
        public string ProfileMessage { get; set; }
        public string ProfilePhoto { get; set; }
        /// <summary>
        /// Nullable, so unknown is distinct from false.
        /// </summary>
        public bool? OnlineStatus { get; set; }
    }
}
