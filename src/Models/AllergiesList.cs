/*
 * One allergy name, keyed by Id, in the context's AllergiesLists set.
 */
namespace RennoVex.Models
{
    public partial class AllergiesList
    {
        public int Id { get; set; }
        public string Allergy { get; set; }
    }
}
