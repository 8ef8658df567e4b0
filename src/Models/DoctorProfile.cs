/*
 * A doctor's profile keyed by the identity user's ApplicationUserId, with names, location, text
 * statuses and descriptive fields, one specialty and the doctor's weekly booking schedules.
 */
using System.Collections.Generic;

namespace RennoVex.Models
{
    public partial class DoctorProfile
    {
        public DoctorProfile()
        {
            // Starts empty rather than null, so schedules can be added to a new profile at once.
            Doctorbookingschedules = new HashSet<Doctorbookingschedule>();
        }

        public string ApplicationUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ImgLink { get; set; }
        /// <summary>
        /// Country and City hold names, matched against CountryName1 and CityNames1.Name.
        /// </summary>
        public string Country { get; set; }
        public string City { get; set; }
        public string Status { get; set; }
        public string ForPortalStatus { get; set; }
        public string OnlineDoctor { get; set; }
        public string Experience { get; set; }
        public string Allqualifications { get; set; }
        public string DetailedInformation { get; set; }
        public string DoctorDutyTime { get; set; }
        /// <summary>
        /// Non-nullable, so every doctor needs a specialty, while DoctorCategoryId below may be
        /// null.
        /// </summary>
        public int DoctorSpecialtyId { get; set; }
        public int? DoctorCategoryId { get; set; }

        public virtual DoctorSpecialty DoctorSpecialty { get; set; }
        /// <summary>
        /// Filled through Doctorbookingschedule.DoctorId, as the context sets up.
        /// </summary>
        public virtual ICollection<Doctorbookingschedule> Doctorbookingschedules { get; set; }
    }
}
