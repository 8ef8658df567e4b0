/*
 * An entity holding nothing but its integer Id.
 */
namespace RennoVex.Models
{
    public partial class Country
    {
        public int Id { get; set; }
    }
}
