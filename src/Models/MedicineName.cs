/*
 * A medicine name; PrescribeDetial rows point to it by MedicineNameId.
 */
namespace RennoVex.Models
{
    public partial class MedicineName
    {
        public int Id { get; set; }
        public string MedicineName1 { get; set; }
    }
}
