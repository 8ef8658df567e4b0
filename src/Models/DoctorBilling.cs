/*
 * Stores a doctor's consultation fees and bank payout details, all as strings, plus nine numbered
 * slots of int, double and string type.
 */
namespace RennoVex.Models
{
    public partial class DoctorBilling
    {
        public int Id { get; set; }
        /// <summary>
        /// Fees are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string VcConsultationFee { get; set; }
        public string VcAddlConsultationFee { get; set; }
        public string VcBankName { get; set; }
        public string VcBankAddress { get; set; }
        public string VcBankSwiftCode { get; set; }
        public string VcAccountTitle { get; set; }
        public string VcAccountNumber { get; set; }
        public string VcIban { get; set; }
        /// <summary>
        /// The numbered slots have no fixed meaning within this class.
        /// </summary>
        public int? NField1 { get; set; }
        public int? NField2 { get; set; }
        public int? NField3 { get; set; }
        public double? FlField1 { get; set; }
        public double? FlField2 { get; set; }
        public double? FlField3 { get; set; }
        public string VcField1 { get; set; }
        public string VcField2 { get; set; }
        public string VcField3 { get; set; }
    }
}
