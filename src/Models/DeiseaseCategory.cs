/*
 * A disease category with its name and a url, keyed by Id.
 */
namespace RennoVex.Models
{
    public partial class DeiseaseCategory
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public string Categoryurl { get; set; }
    }
}
