/*
 * Plain request-body classes that model binding fills from the posted JSON, one per kind of call.
 * No class checks its values, so a missing key leaves its property null. Every value arrives as a
 * string, ids, ratings and dates included, and any conversion falls to the code that reads it.
 * paramClaims is the exception: it derives from Dictionary<string, object>, hence the using, so
 * any JSON object binds to it key by key.
 */
using System.Collections.Generic;

namespace RennoVex.Patient.Params
{
    /// <summary>
    /// The request bodies the apps post. Property names are the JSON keys they send, spelling
    /// included.
    /// </summary>
    public class paramslogin1
    {
        /// <summary>
        /// An email address or a mobile number, "+92..." or "03...".
        /// </summary>
        public string Email { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The Login test shows these three stored on the user's DeviceToken row as
        /// DeviceTokenColumn, Os and DeviceName.
        /// </summary>
        public string DeviceToken { get; set; }
        public string OS { get; set; }
        public string DeviceName { get; set; }
    }

    public class Paramsauth
    {
        public string Key { get; set; }
    }

    public class ParamsauthDoctor
    {
        public string Key { get; set; }
    }

    public class Paramstrending
    {
        public string Id { get; set; }
    }

    public class Paramssubmitquestion
    {
        public string PatientProfileId { get; set; }
        public string Question { get; set; }
        public string TreatmentType { get; set; }
        /// <summary>
        /// Comma-separated ids, for example "1,3".
        /// </summary>
        public string Disease { get; set; }
        public string Allergy { get; set; }
        public string Medicine { get; set; }
    }

    public class ParamsAppointment
    {
        public string PatientId { get; set; }
        public string DoctorId { get; set; }
        public string AppointmentDate { get; set; }
        public string AppointmentType { get; set; }
        /// <summary>
        /// ParamsAppointmentnew below repeats these fields and adds SlotTime.
        /// </summary>
        public string SlotId { get; set; }
    }

    public class ParamsAppointmentnew
    {
        public string PatientId { get; set; }
        public string DoctorId { get; set; }
        public string AppointmentDate { get; set; }
        public string AppointmentType { get; set; }
        public string SlotId { get; set; }
        /// <summary>
        /// "HH:mm", as DoctorSlot.Time holds it.
        /// </summary>
        public string SlotTime { get; set; }
    }

    public class ParamsFeedback
    {
        public string CustomerId { get; set; }
        /// <summary>
        /// Rating is text here, although FeedBack.RatingPoints and NorvefenSdkfeedback.Rating are
        /// floats.
        /// </summary>
        public string feeback { get; set; }
        public string rating { get; set; }
    }

    public class ParamsFeedbackDoctor
    {
        public string CustomerId { get; set; }
        public string DoctorId { get; set; }
        public string Feeback { get; set; }
        public string Rating { get; set; }
    }

    public class ParamsCustomer
    {
        public string CustomerId { get; set; }
    }

    public class ParamsCustomerwithDate
    {
        public string CustomerId { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
    }

    public class paramscustomerdata
    {
        public string CustomerMobilenumber { get; set; }
        public string Corporate { get; set; }
    }

    /// <summary>
    /// Has no properties, so any body binds to it and none of its content is kept.
    /// </summary>
    public class ParamsNotification
    {
    }

    public class ParamsForgot
    {
        /// <summary>
        /// The account tests post a +92 number here as well as an address, and an unknown Email
        /// replies Fail.
        /// </summary>
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class LogoutParam
    {
        /// <summary>
        /// Logout needs both to match a stored token; the test that sends another token gets
        /// Failed.
        /// </summary>
        public string UserID { get; set; }
        public string DeviceToken { get; set; }
    }

    public class ParamEmail
    {
        public string Email { get; set; }
    }

    public class CallNotification
    {
        /// <summary>
        /// A claim as the app sends it, whatever fields it holds; RaiseClaim relays it unread to
        /// the claims API.
        /// </summary>
        public class paramClaims : Dictionary<string, object>
        {
        }
    }
}
