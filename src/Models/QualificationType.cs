/*
 * An entity holding nothing but its integer Id.
 */
namespace RennoVex.Models
{
    public partial class QualificationType
    {
        public int Id { get; set; }
    }
}
