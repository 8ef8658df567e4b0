/*
 * A country name with the cities that point to it through CityNames1.CountryId.
 */
using System.Collections.Generic;

namespace RennoVex.Models
{
    public partial class CountryName
    {
        public CountryName()
        {
            // Starts empty rather than null, so cities can be added at once.
            CityNames1s = new HashSet<CityNames1>();
        }

        public int Id { get; set; }
        public string CountryName1 { get; set; }

        public virtual ICollection<CityNames1> CityNames1s { get; set; }
    }
}
