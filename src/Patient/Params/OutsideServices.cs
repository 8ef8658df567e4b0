using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Microsoft.Extensions.Configuration;
using Nancy.Json;
using Newtonsoft.Json.Linq;
using static RennoVex.ResponseContract;

namespace RennoVex.Patient.Params
{
    /// <summary>
    /// The addresses and keys of the outside services: appsettings.json, overridden by the
    /// environment (for example Fcm__SendUrl).
    /// </summary>
    public static class ServiceSettings
    {
        public static IConfiguration Configuration { get; set; }
    }

    /// <summary>
    /// Pushes to Android apps through the FCM legacy HTTP API.
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// The notification id that every push carries.
        /// </summary>
        public static int id;

        public string PushMessageToAndroid(SOSMOdelReturn sos)
        {
            return Push(sos);
        }

        public string PushMessageToAndroidAppointment(NotificationAndroidBookingAppointment notification)
        {
            return Push(notification);
        }

        public string PushMessageToAndroidAppointmentDoctor(NotifiactionAndroidBookingAppointmentDoctor notification)
        {
            return Push(notification);
        }

        /// <summary>
        /// Returns "Success" when the service reports the message sent, else its reply, or the
        /// exception text when it can't be reached.
        /// </summary>
        private static string Push(object payload)
        {
            try
            {
                using var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, ServiceSettings.Configuration["Fcm:SendUrl"]);
                request.Headers.TryAddWithoutValidation("Authorization", "key=" + ServiceSettings.Configuration["Fcm:ServerKey"]);
                request.Content = new StringContent(new JavaScriptSerializer().Serialize(payload), Encoding.UTF8, "application/json");
                var response = client.Send(request);
                var reply = response.Content.ReadAsStringAsync().Result;
                return response.IsSuccessStatusCode && (int?)JObject.Parse(reply)["success"] > 0 ? "Success" : reply;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }
    }

    /// <summary>
    /// Sends a text message to a mobile number on any network through the SMS gateway.
    /// </summary>
    public class ClassMessageSendAllNetwork
    {
        /// <summary>
        /// Returns the gateway's reply text, or the exception text when it can't be reached.
        /// </summary>
        public string SendMessage(string message, string mobileNumber)
        {
            try
            {
                using var client = new HttpClient();
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["to"] = mobileNumber, ["message"] = message });
                return client.PostAsync(ServiceSettings.Configuration["Sms:GatewayUrl"], form).Result.Content.ReadAsStringAsync().Result;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }
    }
}
