/*
 * A named disease; PatientDisease rows point to it by DiseaseListid.
 */
namespace RennoVex.Models
{
    public partial class DiseaseList
    {
        public int Id { get; set; }
        public string Disease { get; set; }
    }
}
