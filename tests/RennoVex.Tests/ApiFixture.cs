/*
 * Starts the real app once for the test collection on a fresh database file, points its push, SMS
 * and claims settings at a local listener, and seeds the reference rows and the doctor doc1. Tests
 * drive the app through Post, read or write rows directly through Db and Add, and check outgoing
 * calls with Outside.At. OutsideServices records each request before answering it from a reply
 * table that tests may swap for a while. Every test class shares this instance and its database,
 * so tests use their own ids and filter recorded requests by them.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.AspNet.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RennoVex.Models;

namespace RennoVex.Tests;

/// <summary>
/// The real app on a database file made fresh for the run, its outside services pointed at
/// <see cref="OutsideServices"/> on 127.0.0.1, and the rows every test reads.
/// </summary>
public class ApiFixture : IDisposable
{
    public const string Password = "secret1";
    /// <summary>
    /// Initialized before the constructor body runs, so Outside.Url exists when the settings below
    /// are built.
    /// </summary>
    public readonly OutsideServices Outside = new();
    private readonly WebApplicationFactory<Program> factory;
    private readonly HttpClient client;

    public ApiFixture()
    {
        // The app keeps app_db.db in the working directory; the run starts it afresh.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        // File.Delete ignores an absent file, so the first run also works.
        File.Delete("app_db.db");
        // These override the app's configuration, so every push, SMS and claim call lands on
        // Outside.
        factory = new WebApplicationFactory<Program>().WithWebHostBuilder(host => host
            .UseSetting("Fcm:SendUrl", Outside.Url + "fcm/send")
            .UseSetting("Fcm:ServerKey", "test-key")
            .UseSetting("Sms:GatewayUrl", Outside.Url + "sms")
            .UseSetting("Claims:RaiseClaimUrl", Outside.Url + "claims"));
        client = factory.CreateClient();
        Seed();
    }

    public JObject Post(string job, object body)
    {
        var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        var response = client.PostAsync("/iOSApp.svc/" + job, content).Result;
        // A non-200 status fails the test here, so app-level errors must be read from ResponseCode
        // and Message in the body.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JObject.Parse(response.Content.ReadAsStringAsync().Result);
    }

    public static mangemen_norvefenContext Db() => new();

    public static void Add(params object[] rows)
    {
        using var db = Db();
        // One SaveChanges covers all rows, so a user and its profile are stored together; an empty
        // array saves nothing.
        db.AddRange(rows);
        db.SaveChanges();
    }

    public static string NextMonday() => NextDay(DayOfWeek.Monday).ToString("yyyy-MM-dd");

    public static DateTime NextDay(DayOfWeek day)
    {
        // Starts a week ahead and walks to the wanted weekday, so the result is 7 to 13 days out:
        // on a Monday, NextDay(Monday) is 7 days on and NextDay(Sunday) is 13. Booked dates are
        // thus never today or in the past.
        var date = DateTime.Today.AddDays(7);
        while (date.DayOfWeek != day) date = date.AddDays(1);
        return date;
    }

    /// <summary>
    /// A patient who signs in with <see cref="Password"/> under the given email or mobile number.
    /// </summary>
    public static PatientProfile AddPatient(string id, string email, string mobile = "03001234567")
    {
        var profile = new PatientProfile { ApplicationUserId = id, FirstName = "Ali", LastName = "Khan", MobileNumber = mobile, Freecall = 3 };
        // The hash comes from the Identity PasswordHasher, so the stored value matches Password.
        Add(new AspNetUser { Id = id, Email = email, PasswordHash = new PasswordHasher().HashPassword(Password) }, profile);
        return profile;
    }

    /// <summary>
    /// An approved doctor of specialty 1 and category 5, free on Mondays at 09:30 (slot 2) and
    /// on Tuesdays at 09:00 (slot 1).
    /// </summary>
    public static void AddDoctor(string id, int specialty = 1, params float[] ratings)
    {
        // Slot ids match the seeded DoctorSlot rows (2 is 09:30, 1 is 09:00), and push tests find
        // a doctor's pushes by the id-plus-token device token. Only specialty 1 gets category 5,
        // which is the category of trending topic 1.
        Add(new AspNetUser { Id = id, Email = id + "@clinic.example" },
            new DoctorProfile
            {
                ApplicationUserId = id, FirstName = "Sara", LastName = "Aziz", Country = "Pakistan", City = "Lahore",
                Status = "Approved", ForPortalStatus = "Approved", OnlineDoctor = "True", Experience = "5",
                Allqualifications = "MBBS", DoctorDutyTime = "9-5", DoctorSpecialtyId = specialty, DoctorCategoryId = specialty == 1 ? 5 : null,
            },
            new DoctorQualificationNews { DoctorProfileId = id, QualificationTypeId = 1, Title = "MBBS", Institute = "KEMU", CountryId = 1 },
            new Doctorbookingschedule { DoctorId = id, WeekDay = "Monday", SlotTime = "09:30:00", Slot1 = "2" },
            new Doctorbookingschedule { DoctorId = id, WeekDay = "Tuesday", SlotTime = "09:00:00", Slot1 = "1" },
            new DoctorDeviceToken { DoctorId = id, DeviceTokenColumn = id + "-token", Os = "Android", Status = "Active" });
        // One feedback row per rating; with none, the lists rate the doctor 0.
        Add(ratings.Select(r => new FeedBack { DoctorId = id, RatingPoints = r }).ToArray());
    }

    private static void Seed()
    {
        // Fixed ids let tests refer to these rows, and cities are saved with their country through
        // its navigation collection.
        var pakistan = new CountryName { Id = 1, CountryName1 = "Pakistan" };
        pakistan.CityNames1s.Add(new CityNames1 { Cityid = 10, Name = "Lahore" });
        pakistan.CityNames1s.Add(new CityNames1 { Cityid = 11, Name = "Karachi" });
        var uae = new CountryName { Id = 2, CountryName1 = "UAE" };
        uae.CityNames1s.Add(new CityNames1 { Cityid = 20, Name = "Dubai" });
        // Product 1's voice limit of 200000 is what GetDetails shows as Unlimited. Topic 1 links
        // category 5 to specialty 1, which puts doc1 in the trending and category lists.
        Add(pakistan, uae,
            new DiseaseList { Id = 1, Disease = "Asthma" }, new DiseaseList { Id = 2, Disease = "Diabetes" }, new DiseaseList { Id = 3, Disease = "Flu" },
            new AllergiesList { Id = 1, Allergy = "Dust" }, new AllergiesList { Id = 2, Allergy = "Pollen" },
            new MedicineName { Id = 1, MedicineName1 = "Panadol" }, new MedicineName { Id = 2, MedicineName1 = "Brufen" },
            new DoctorSpecialty { Id = 1, Description = "Cardiology" }, new DoctorSpecialty { Id = 2, Description = "Dermatology" },
            new DeiseaseCategory { Id = 5, CategoryName = "Heart", Categoryurl = "heart.png" },
            new TrendingTopic { Id = 1, TopicName = "Dengue", Type = "TrendingTopic", Status = "Active", Description = "Fever", CategoryId = 5, TrendingDoctorSpecialtyId = 1 },
            new TrendingTopicDetail { TrendingTopicId = 1, Title = "Spread", Description = "Mosquitoes" },
            new CompanyCode { Id = 1, Code = "C1", Company = "Acme", Status = "Active" },
            new DoctorSlot { Id = 1, Time = "09:00" }, new DoctorSlot { Id = 2, Time = "09:30" }, new DoctorSlot { Id = 3, Time = "10:00" },
            new InsuranceProduct { Id = 1, Description = "Gold", Packagetype = "Digital", Price = "500", VoiceCallLimit = 200000, VideoCallLimit = 10 },
            new InsuranceProduct { Id = 2, Description = "Clinic", Packagetype = "Portal", Price = "100", VoiceCallLimit = 1, VideoCallLimit = 1 },
            new PaymentBankDetail { Id = 1, Name = "Bank", Logo = "bank.png" },
            new QualificationType { Id = 1 });
        // Runs as a later save than the specialty and category that doc1 points at.
        AddDoctor("doc1");
    }

    public void Dispose()
    {
        factory.Dispose();
        Outside.Dispose();
    }
}

/// <summary>
/// Serves the push, SMS and claims addresses on 127.0.0.1 for the tests, records what arrives and
/// answers with <see cref="Replies"/>.
/// </summary>
public class OutsideServices : IDisposable
{
    public record Request(string Path, string Authorization, string Body);

    public readonly string Url;
    /// <summary>
    /// Written by Serve and read by tests on other threads, so both sides lock on the list itself.
    /// </summary>
    public readonly List<Request> Received = new();
    /// <summary>
    /// Keyed by absolute path, and every path the app calls must be present. Replies are read at
    /// reply time, so a test's swap applies to the next request.
    /// </summary>
    public readonly Dictionary<string, string> Replies = new()
    {
        ["/fcm/send"] = "{\"success\":1,\"failure\":0,\"results\":[{\"message_id\":\"m1\"}]}",
        ["/sms"] = "Message Sent to Telecom.",
        ["/claims"] = "{\"Status\":\"Success\",\"ClaimNumber\":1}",
    };
    private readonly HttpListener listener = new();

    public OutsideServices()
    {
        // Port 0 makes the OS pick a free loopback port, and the probe then releases it for the
        // HttpListener prefix.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    public List<Request> At(string path)
    {
        // Returns a copy made under the lock, so callers can enumerate it while requests keep
        // arriving.
        lock (Received) return Received.Where(r => r.Path == path).ToList();
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            var context = await listener.GetContextAsync();
            var path = context.Request.Url.AbsolutePath;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                var request = new Request(path, context.Request.Headers["Authorization"], await reader.ReadToEndAsync());
                // The request is recorded before the reply is sent, so once the app's call returns
                // and Post ends, At already shows it.
                lock (Received) Received.Add(request);
            }
            var reply = Encoding.UTF8.GetBytes(Replies[path]);
            await context.Response.OutputStream.WriteAsync(reply);
            // Closing sends the reply with the default 200 status.
            context.Response.Close();
        }
    }

    public void Dispose() => listener.Close();
}

/// <summary>
/// All classes marked Collection("api") share one ApiFixture, and xUnit runs them one after
/// another, not in parallel.
/// </summary>
[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture>
{
}
