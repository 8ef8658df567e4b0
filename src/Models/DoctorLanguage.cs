/*
 * Join record linking one doctor profile to one language; a doctor with several languages needs
 * several instances.
 */
namespace RennoVex.Models
{
    public partial class DoctorLanguage
    {
        public int Id { get; set; }
        public int LanguageId { get; set; }
        public string DoctorProfileId { get; set; }

        public virtual DoctorProfile DoctorProfile { get; set; }
        public virtual Language Language { get; set; }
    }
}
