/*
 * Carries the same six properties as DoctorAdditionalInformation, but as a separate type; nothing
 * here converts between the two.
 */
namespace RennoVex.Models
{
    public partial class DoctorAdditionalInformations1
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public string Specialty { get; set; }
        public string ProfileMessage { get; set; }
        public string ProfilePhoto { get; set; }
        public bool? OnlineStatus { get; set; }
    }
}
