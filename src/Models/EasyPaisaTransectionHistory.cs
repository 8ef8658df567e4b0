/*
 * Logs one payment response for a patient: response code, order and store ids, token transaction
 * number, payment type and card type.
 */
namespace RennoVex.Models
{
    public partial class EasyPaisaTransectionHistory
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string ResponseCode { get; set; }
        public string OrderId { get; set; }
        public string StoreId { get; set; }
        public string TokentransactionNo { get; set; }
        /// <summary>
        /// Expiry and transaction times are strings, not DateTime, so comparing or sorting them
        /// needs parsing.
        /// </summary>
        public string PaymentTokenExpiryDateTime { get; set; }
        public string PaymentType { get; set; }
        public string CardType { get; set; }
        public string TransactionDateTime { get; set; }

        public virtual PatientProfile Patient { get; set; }
    }
}
