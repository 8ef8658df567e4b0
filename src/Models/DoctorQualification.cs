/*
 * One qualification of a doctor: type, title, institute, completion year and country, each linked
 * both by id and by object.
 */
namespace RennoVex.Models
{
    public partial class DoctorQualification
    {
        public int Id { get; set; }
        public int QualificationTypeId { get; set; }
        public string Title { get; set; }
        public string Institute { get; set; }
        public int YearCompleted { get; set; }
        public int CountryId { get; set; }
        public string DoctorProfileId { get; set; }

        /// <summary>
        /// This uses the Country type, whereas DoctorQualificationNews uses CountryName in the same
        /// role.
        /// </summary>
        public virtual Country Country { get; set; }
        public virtual DoctorProfile DoctorProfile { get; set; }
        public virtual QualificationType QualificationType { get; set; }
    }
}
