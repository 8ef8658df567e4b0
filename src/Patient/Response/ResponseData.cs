/*
 * Defines response shapes for doctor allocation, patient registration and consultation lookups,
 * plus a push-message sender. PushMessageToAndroidCall serializes a Callbody with
 * JavaScriptSerializer and posts it to the FCM send endpoint with the caller's server key. It
 * returns the raw response text, or "-1" if any step throws. The call and consultation types are
 * nested inside CallingContract, and the static using brings them into scope for this file's
 * top-level classes.
 */
using RennoVex.Patient.Params;
using System.Net;
using Nancy.Json;
using static RennoVex.Patient.Response.CallingContract;
using System.Runtime.Serialization;

namespace RennoVex.Patient.Response;

public class WrapAllocateDoctorZALLANIXNew
{
    public DoctorContract AllocateDoctorZALLANIXNewResult { get; set; }
}

public class WrapRegisterPatient
{
    public SimpleString RegisterPatientResult { get; set; }

}

/// <summary>
/// Holds the status text and code as plain strings; nothing here checks or converts them.
/// </summary>
public class SimpleString
{
    public string message { get; set; }
    public string statusCode { get; set; }
}

public class DoctorContract
{
    [DataMember]
    public string doctorName { get; set; }
    [DataMember]
    public string doctorEmail { get; set; }
    [DataMember]
    public string message { get; set; }
    [DataMember]
    public string statusCode { get; set; }
}
public class CallingContract
{

    [DataContract]
    public class CallEntryForFirebase
    {
        [DataMember]
        public string AppointmentID { get; set; }

        [DataMember]
        public string CallType { get; set; }

        [DataMember]
        public string IsCalling { get; set; }

        [DataMember]
        public string SenderEmail { get; set; }

    }

    /// <summary>
    /// Serialized by property name, so it becomes JSON with keys to and data; data nests the
    /// notifyCall fields.
    /// </summary>
    public class Callbody
    {
        [DataMember]
        public string to { get; set; }

        [DataMember]
        public notifyCall data { get; set; }

    }
    public class notifyCall
    {
        [DataMember]
        public string body { get; set; }

        [DataMember]
        public string title { get; set; }

        [DataMember]
        public string channel { get; set; }

    }

    public string PushMessageToAndroidCall(Callbody sos, string serverkey)
    {
        try
        {
            var result = "-1";
            var httpWebRequestObj = "https://fcm.googleapis.com/fcm/send";
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(httpWebRequestObj);
            httpWebRequest.ContentType = "application/json";

            // The single-string Add splits at the first colon, producing the header Authorization
            // with the value key= followed by the server key.
            httpWebRequest.Headers.Add("Authorization:key=" + serverkey);
            httpWebRequest.Method = "POST";

            string messageData = new JavaScriptSerializer().Serialize(sos);

            // The body has to be fully written and the stream closed before GetResponse, which
            // sends the request and waits for the reply.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                streamWriter.Write(messageData);
                streamWriter.Flush();
            }

            // GetResponse throws for error HTTP statuses as well as network failures, and the
            // catch maps both to "-1".
            var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                result = streamReader.ReadToEnd();
            }
            return result;
        }
        catch (Exception)
        {
            return "-1";
        }
    }



    /// <summary>
    /// The property name GetConsultationZALLANIXResult is the key the consultation contract binds
    /// under.
    /// </summary>
    public class WrapConsultationDetailsDataContractZALLANIX
    {
        public ConsultationDetailsDataContractZALLANIX GetConsultationZALLANIXResult { get; set; }
    }

    [DataContract]
    public class ConsultationDetailsDataContractZALLANIX
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string ResponseCode { get; set; }

        [DataMember]
        public string ConsultationDate { get; set; }



        [DataMember]
        public string DoctorName { get; set; }

        [DataMember]
        public string PatientName { get; set; }

        [DataMember]
        public string Compalints { get; set; }

        [DataMember]
        public string Diagnosis { get; set; }

        [DataMember]
        public string Qualification { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string Tests { get; set; }

        /// <summary>
        /// One entry per prescribed medicine; null when the payload has no such key.
        /// </summary>
        [DataMember]
        public List<ConsultationPrescribeDetails> ConsultationPrescribeDetails { get; set; }
    }

    /// <summary>
    /// Dose slots morning, day and night and the day count are strings, so any arithmetic needs
    /// parsing first.
    /// </summary>
    [DataContract]
    public class ConsultationPrescribeDetails
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string medicineName { get; set; }
        [DataMember]
        public string day { get; set; }
        [DataMember]
        public string night { get; set; }
        [DataMember]
        public string morning { get; set; }
        [DataMember]
        public string noOfDays { get; set; }
        [DataMember]
        public string additionalNotes { get; set; }
    }

}
