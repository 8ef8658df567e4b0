/*
 * Records a request linking a child patient profile to a parent profile, with relation, status,
 * request time and approval time.
 */
using System;

namespace RennoVex.Models
{
    public partial class FamilyMemberNews
    {
        public int Id { get; set; }
        public string ChildId { get; set; }
        public string ParentId { get; set; }
        public string Relation { get; set; }
        public string Status { get; set; }
        public DateTime DatetimeRequest { get; set; }
        /// <summary>
        /// Non-nullable, so a request without an approval still carries a date, DateTime.MinValue
        /// if unset.
        /// </summary>
        public DateTime DatetimeApproved { get; set; }

        public virtual PatientProfile Child { get; set; }
        public virtual PatientProfile Parent { get; set; }
    }
}
