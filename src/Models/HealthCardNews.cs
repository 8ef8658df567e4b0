/*
 * A health card with serial number, PIN, product type and status, linked to its InsuranceProduct
 * and to its HealthCardLimitNews entries.
 */
using System;
using System.Collections.Generic;

namespace RennoVex.Models
{
    public partial class HealthCardNews
    {
        public HealthCardNews()
        {
            // The limit collection starts empty, not null.
            HealthCardLimitNews = new HashSet<HealthCardLimitNews>();
        }

        public int Id { get; set; }
        public string SerialNo { get; set; }
        public double PinNo { get; set; }
        public int Type { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// Type holds the id paired by name with this InsuranceProduct reference.
        /// </summary>
        public virtual InsuranceProduct TypeNavigation { get; set; }
        public virtual ICollection<HealthCardLimitNews> HealthCardLimitNews { get; set; }
    }
}
