/*
 * A patient's profile keyed by the identity user's ApplicationUserId, with personal details held
 * as text, company fields and a count of free calls.
 */
namespace RennoVex.Models
{
    public partial class PatientProfile
    {
        public string ApplicationUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string Age { get; set; }
        public string Weight { get; set; }
        public string Height { get; set; }
        public string MartialStatus { get; set; }
        public string MobileNumber { get; set; }
        public string EmployeeCode { get; set; }
        public string Patientcompany { get; set; }
        /// <summary>
        /// A call to updatefreecall takes one off: a fixture patient goes from 3 to 2.
        /// </summary>
        public int Freecall { get; set; }
    }
}
