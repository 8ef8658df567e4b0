/*
 * Links a patient profile to one DiseaseList entry; a patient has one row per disease.
 */
namespace RennoVex.Models
{
    public partial class PatientDisease
    {
        public int Id { get; set; }
        public string PatientProfileId { get; set; }
        public int DiseaseListid { get; set; }

        public virtual DiseaseList DiseaseList { get; set; }
    }
}
