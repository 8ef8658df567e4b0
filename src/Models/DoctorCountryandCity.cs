/*
 * Links a doctor profile to one country and one city by their ids, alongside the CityNames1,
 * CountryName and DoctorProfile objects.
 */
namespace RennoVex.Models
{
    public partial class DoctorCountryandCity
    {
        public int Id { get; set; }
        public string DoctorProfileId { get; set; }
        public int CountryId { get; set; }
        public int CityId { get; set; }

        public virtual CityNames1 City { get; set; }
        public virtual CountryName Country { get; set; }
        public virtual DoctorProfile DoctorProfile { get; set; }
    }
}
