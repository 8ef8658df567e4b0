/*
 * Flat counterpart of DoctorRegistration, keyed by an int NDoctorId. It has a nullable country,
 * authority and licence strings, nine spare slots and no linked objects.
 */
namespace RennoVex.Models
{
    public partial class DoctorRegistrations1
    {
        public int Id { get; set; }
        public int NDoctorId { get; set; }
        /// <summary>
        /// Nullable, whereas DoctorRegistration's CountryId is required.
        /// </summary>
        public int? NCountry { get; set; }
        public string VcAuthority { get; set; }
        public string VcLicenseNo { get; set; }
        public int? NField1 { get; set; }
        public int? NField2 { get; set; }
        public int? NField3 { get; set; }
        public double? FlField1 { get; set; }
        public double? FlField2 { get; set; }
        public double? FlField3 { get; set; }
        public string VcField1 { get; set; }
        public string VcField2 { get; set; }
        public string VcField3 { get; set; }
    }
}
