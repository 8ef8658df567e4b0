/*
 * Holds one licence of a doctor: the issuing authority and licence number for a country, linked to
 * Country and DoctorProfile objects.
 */
namespace RennoVex.Models
{
    public partial class DoctorRegistration
    {
        public int Id { get; set; }
        public int CountryId { get; set; }
        public string Authority { get; set; }
        public string LicenseNo { get; set; }
        public string DoctorProfileId { get; set; }

        public virtual Country Country { get; set; }
        public virtual DoctorProfile DoctorProfile { get; set; }
    }
}
