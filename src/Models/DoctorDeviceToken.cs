/*
 * Stores a device token registered for a doctor, with a timestamp, Os, Status and DeviceName
 * strings, and the owning DoctorProfile.
 */
using System;

namespace RennoVex.Models
{
    public partial class DoctorDeviceToken
    {
        public int Id { get; set; }
        public string DoctorId { get; set; }
        public string DeviceTokenColumn { get; set; }
        public DateTime DateTimeStamp { get; set; }
        public string Os { get; set; }
        public string Status { get; set; }
        public string DeviceName { get; set; }

        public virtual DoctorProfile Doctor { get; set; }
    }
}
