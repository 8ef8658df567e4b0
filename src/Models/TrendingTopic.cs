/*
 * A health topic with picture url, type, status, description, symptoms and prevention, optionally
 * tied to a category and a doctor specialty.
 */
namespace RennoVex.Models
{
    public partial class TrendingTopic
    {
        public int Id { get; set; }
        public string TopicName { get; set; }
        public string Topicpicurl { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public string Symptoms { get; set; }
        public string Prevention { get; set; }
        public int? CategoryId { get; set; }
        /// <summary>
        /// Nullable, so a topic may belong to no specialty.
        /// </summary>
        public int? TrendingDoctorSpecialtyId { get; set; }
    }
}
