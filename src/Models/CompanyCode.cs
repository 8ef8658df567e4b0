/*
 * A Code paired with a Company name and a text Status, keyed by Id.
 */
namespace RennoVex.Models
{
    public partial class CompanyCode
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Company { get; set; }
        public string Status { get; set; }
    }
}
