/*
 * One medicine line of a consultation's prescription, with text Morning, Day, Night and Days
 * fields and notes.
 */
namespace RennoVex.Models
{
    public partial class PrescribeDetial
    {
        public int Id { get; set; }
        public int ConsultationId { get; set; }
        public int MedicineNameId { get; set; }
        public string Morning { get; set; }
        public string Day { get; set; }
        public string Night { get; set; }
        public string Days { get; set; }
        public string AdditionalNotes { get; set; }

        /// <summary>
        /// Reached through MedicineNameId.
        /// </summary>
        public virtual MedicineName MedicineName { get; set; }
    }
}
