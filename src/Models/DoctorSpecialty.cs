/*
 * Names a specialty and lists the doctor profiles and trending topics that refer to it.
 */
using System.Collections.Generic;

namespace RennoVex.Models
{
    public partial class DoctorSpecialty
    {
        public DoctorSpecialty()
        {
            // Collections start empty, not null, so callers can add to them or enumerate them
            // straight away.
            DoctorProfiles = new HashSet<DoctorProfile>();
            TrendingTopics = new HashSet<TrendingTopic>();
        }

        public int Id { get; set; }
        public string Description { get; set; }

        public virtual ICollection<DoctorProfile> DoctorProfiles { get; set; }
        public virtual ICollection<TrendingTopic> TrendingTopics { get; set; }
    }
}
