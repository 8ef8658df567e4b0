/*
 * Mirrors DoctorQualification field for field, but links its country through the CountryName type
 * instead of Country.
 */
namespace RennoVex.Models
{
    public partial class DoctorQualificationNews
    {
        public int Id { get; set; }
        public string DoctorProfileId { get; set; }
        public int QualificationTypeId { get; set; }
        public string Title { get; set; }
        public string Institute { get; set; }
        /// <summary>
        /// YearCompleted and CountryId are non-nullable ints, so an unset value reads as zero.
        /// </summary>
        public int YearCompleted { get; set; }
        public int CountryId { get; set; }

        public virtual CountryName Country { get; set; }
        public virtual DoctorProfile DoctorProfile { get; set; }
        public virtual QualificationType QualificationType { get; set; }
    }
}
