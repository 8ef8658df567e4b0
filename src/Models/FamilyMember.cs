/*
 * Ties a family member to a main patient, with relationship and health card limit ids, a child
 * mobile number and a member name.
 */
namespace RennoVex.Models
{
    public partial class FamilyMember
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string PatientMainId { get; set; }
        public int RelationShipId { get; set; }
        public int HealthCardLimitId { get; set; }
        public string ChildMobileNumber { get; set; }
        public string MemberName { get; set; }

        /// <summary>
        /// Two PatientProfile references: Patient for the member and PatientMain for the main
        /// profile.
        /// </summary>
        public virtual PatientProfile Patient { get; set; }
        public virtual PatientProfile PatientMain { get; set; }
    }
}
