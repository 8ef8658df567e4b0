/*
 * One free-text feedback entry from a patient, with its date kept as a string.
 */
namespace RennoVex.Models
{
    public partial class FeedbackNews
    {
        public int Id { get; set; }
        public string PatientProfileId { get; set; }
        public string FeedBack { get; set; }
        public string DateoFeedback { get; set; }

        public virtual PatientProfile PatientProfile { get; set; }
    }
}
