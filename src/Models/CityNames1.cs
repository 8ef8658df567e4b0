/*
 * A city name keyed by Cityid, tied to its CountryName through CountryId.
 */
namespace RennoVex.Models
{
    public partial class CityNames1
    {
        public int Cityid { get; set; }
        public string Name { get; set; }
        public int CountryId { get; set; }
    }
}
