/*
 * Feedback from one patient profile: text, a float rating and the date it was given.
 */
using System;

namespace RennoVex.Models
{
    public partial class NorvefenSdkfeedback
    {
        public int Id { get; set; }
        public string PatientProfileId { get; set; }
        public string Feedback { get; set; }
        public float Rating { get; set; }
        public DateTime Dateoffeedback { get; set; }
    }
}
