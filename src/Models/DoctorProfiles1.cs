/*
 * Flat doctor record with int Id and VcDoctorNo, name, email, password, contact details, birth and
 * registration dates, experience years and profile message, plus nine numbered spare slots.
 */
using System;

namespace RennoVex.Models
{
    public partial class DoctorProfiles1
    {
        public int Id { get; set; }
        public string VcDoctorNo { get; set; }
        public DateTime? DtmRegistrationDate { get; set; }
        public string VcFirstName { get; set; }
        public string VcLastName { get; set; }
        public string VcEmail { get; set; }
        public string VcPassword { get; set; }
        public DateTime? DtmDob { get; set; }
        /// <summary>
        /// Gender, country, city and speciality are bare nullable ints with no linked objects,
        /// unlike classes that carry DoctorProfile or Country references.
        /// </summary>
        public int? NGender { get; set; }
        public string VcAddress { get; set; }
        public int? NCountry { get; set; }
        public int? NCity { get; set; }
        public string VcPhone { get; set; }
        public string VcMobile { get; set; }
        public int? NExperienceYears { get; set; }
        public int? NSpeciality { get; set; }
        public string VcProfileMessage { get; set; }
        /// <summary>
        /// These numbered int, double and string slots have no fixed meaning within this class.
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
