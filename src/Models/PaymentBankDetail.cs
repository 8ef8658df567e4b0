/*
 * A bank's name and logo, keyed by Id.
 */
namespace RennoVex.Models
{
    public partial class PaymentBankDetail
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
    }
}
