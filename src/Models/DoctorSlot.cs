/*
 * A slot holding only an Id and its time as free text.
 */
namespace RennoVex.Models
{
    public partial class DoctorSlot
    {
        public int Id { get; set; }
        public string Time { get; set; }
    }
}
