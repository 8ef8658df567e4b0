/*
 * A patient's text feedback on a doctor with a float rating; both ids hold ApplicationUserIds.
 */
namespace RennoVex.Models
{
    public partial class FeedBack
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public string PatientId { get; set; }
        public string FeedbackText { get; set; }
        public float RatingPoints { get; set; }
    }
}
