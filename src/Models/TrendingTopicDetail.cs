/*
 * A titled block of text belonging to the TrendingTopic whose id is TrendingTopicId.
 */
namespace RennoVex.Models
{
    public partial class TrendingTopicDetail
    {
        public int Id { get; set; }
        public int TrendingTopicId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
