/*
 * Describes one employment entry for a doctor: employer, department, date range and a current-job
 * flag, plus nine numbered spare slots.
 */
using System;

namespace RennoVex.Models
{
    public partial class DoctorExperiences1
    {
        public int Id { get; set; }
        /// <summary>
        /// The doctor key is an int here, unlike the string doctor ids in classes that link to
        /// DoctorProfile.
        /// </summary>
        public int NDoctorId { get; set; }
        public string VcEmployer { get; set; }
        public string VcDepartment { get; set; }
        public DateTime? DtmFrom { get; set; }
        public DateTime? DtmTo { get; set; }
        /// <summary>
        /// A nullable short rather than a bool, so callers must agree on which numbers mean
        /// current.
        /// </summary>
        public short? NsIsCurrent { get; set; }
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
