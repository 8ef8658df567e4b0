/*
 * Holds the same qualification data as DoctorQualification in a flat shape. It uses an int doctor
 * key and nullable ints for type, year and country, plus nine spare slots.
 */
namespace RennoVex.Models
{
    public partial class DoctorQualificationBackup
    {
        public int Id { get; set; }
        /// <summary>
        /// An int, so it cannot hold the string DoctorProfileId used by DoctorQualification.
        /// </summary>
        public int NDoctorId { get; set; }
        public int? NType { get; set; }
        public string VcTitle { get; set; }
        public string VcInstitute { get; set; }
        public int? NYear { get; set; }
        public int? NCountry { get; set; }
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
