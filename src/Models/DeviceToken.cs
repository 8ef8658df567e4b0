/*
 * One registered device of a user: its token, OS, device name, a text Status and a timestamp.
 */
using System;

namespace RennoVex.Models
{
    public partial class DeviceToken
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string DeviceTokenColumn { get; set; }
        public DateTime DateTimeStamp { get; set; }
        public string Os { get; set; }
        /// <summary>
        /// Login writes "Active" here and Logout "LoggedOut", as the account tests check.
        /// </summary>
        public string Status { get; set; }
        public string DeviceName { get; set; }
    }
}
