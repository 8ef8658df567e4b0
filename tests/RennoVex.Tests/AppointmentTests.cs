/*
 * Books appointments through BookAppointment and BookAppointmentNew and lists them through
 * CustomerAppointment. Each reply is checked against the rows then stored and, for the new flow,
 * against the SMS and pushes recorded by OutsideServices. BookAppointment needs a Doctorbooking
 * row for the chosen date, so those tests add one before booking. Each test adds its own doctor
 * and patient ids, because the database and recorded requests are shared with every other test in
 * the collection.
 */
using System.Globalization;
using Microsoft.Data.Sqlite;
using RennoVex.Models;

namespace RennoVex.Tests;

[Collection("api")]
public class AppointmentTests(ApiFixture api)
{
    /// <summary>
    /// A Tuesday 7 to 13 days ahead, where AddDoctor schedules slot 1 at 09:00.
    /// </summary>
    private static readonly string Tuesday = ApiFixture.NextDay(DayOfWeek.Tuesday).ToString("yyyy-MM-dd");

    private string Book(string doctor, string date, string slot, string patient = "book1") =>
        (string)api.Post("BookAppointment", new { PatientId = patient, DoctorId = doctor, AppointmentDate = date, AppointmentType = "Video", SlotId = slot })["BookAppointmentResult"]["Message"];

    /// <summary>
    /// Slot 2 at 09:30 on the next Monday matches the Monday row that AddDoctor writes.
    /// </summary>
    private object NewBooking(string patient, string doctor, string date = null) =>
        new { PatientId = patient, DoctorId = doctor, AppointmentDate = date ?? ApiFixture.NextMonday(), AppointmentType = "Video", SlotId = "2", SlotTime = "09:30" };

    [Fact]
    public void BookAppointment_books_a_slot_of_the_doctors_day_and_fills_the_days_booking()
    {
        ApiFixture.AddDoctor("bookdoc1");
        // Opens this Tuesday for booking; the next test shows that a day without such a row is
        // refused.
        ApiFixture.Add(new Doctorbooking { DoctorId = "bookdoc1", Bookingdate = DateTime.Parse(Tuesday) });

        var reply = api.Post("BookAppointment", new { PatientId = "book1", DoctorId = "bookdoc1", AppointmentDate = Tuesday, AppointmentType = "Video", SlotId = "1" })["BookAppointmentResult"];

        // Slot 1 resolves to 09:00 through the seeded DoctorSlot rows, and a Video booking is
        // reported as Digital.
        Assert.Equal(("0000", "09:00", "Sara Aziz", "Digital"), ((string)reply["ResponseCode"], (string)reply["AppointmentTime"], (string)reply["DoctorName"], (string)reply["AppointmentMedium"]));
        // A second patient on the same doctor, date and slot is turned away.
        Assert.Equal("Slot Already Booked", Book("bookdoc1", Tuesday, "1", "book2"));
        using var db = ApiFixture.Db();
        // The day's Doctorbooking row takes the booked slot time.
        Assert.Equal("09:00", db.Doctorbookings.Single(b => b.DoctorId == "bookdoc1").Slot1);
        var booking = db.PatientBookings.Single(b => b.DoctorId == "bookdoc1");
        Assert.Equal(("book1", "Active", DateTime.Parse(Tuesday)), (booking.PatientId, booking.Status, booking.AppointmentDate));
    }

    [Fact]
    public void BookAppointment_refuses_a_slot_outside_the_doctors_day_and_a_day_without_bookings()
    {
        ApiFixture.AddDoctor("bookdoc2");
        ApiFixture.Add(new Doctorbooking { DoctorId = "bookdoc2", Bookingdate = DateTime.Parse(Tuesday) });

        // Slot 3 exists as a DoctorSlot but not in the doctor's Tuesday schedule.
        Assert.Equal("Slot Not Found", Book("bookdoc2", Tuesday, "3"));
        // Monday is in the schedule, but no Doctorbooking row exists for it.
        Assert.Equal("Inavlid Date", Book("bookdoc2", ApiFixture.NextMonday(), "2"));
        using var db = ApiFixture.Db();
        Assert.False(db.PatientBookings.Any(b => b.DoctorId == "bookdoc2"));
    }

    [Fact]
    public void BookAppointment_reports_a_stored_booking_as_made_when_the_doctors_profile_is_gone()
    {
        ApiFixture.AddDoctor("bookdoc3");
        ApiFixture.Add(new Doctorbooking { DoctorId = "bookdoc3", Bookingdate = DateTime.Parse(Tuesday) });
        // Uses a raw connection with foreign-key enforcement off, so the profile row can be
        // deleted while other rows still refer to it.
        using (var sqlite = new SqliteConnection("Data Source=app_db.db;Foreign Keys=False"))
        {
            sqlite.Open();
            new SqliteCommand("DELETE FROM DoctorProfiles WHERE ApplicationUserId = 'bookdoc3'", sqlite).ExecuteNonQuery();
        }

        // The booking still reports Success and is stored without the profile.
        Assert.Equal("Success", Book("bookdoc3", Tuesday, "1"));
        using var db = ApiFixture.Db();
        Assert.Single(db.PatientBookings.Where(b => b.DoctorId == "bookdoc3"));
    }

    [Fact]
    public void BookAppointmentNew_books_texts_the_patient_and_pushes_to_both_apps()
    {
        ApiFixture.AddDoctor("newdoc1");
        ApiFixture.AddPatient("newpat1", "newpat1@clinic.example", "03007654321");
        // An Active Android token gives the patient a push target to look for.
        ApiFixture.Add(new DeviceToken { PatientId = "newpat1", DeviceTokenColumn = "newpat1-token", Os = "Android", Status = "Active" });

        var reply = api.Post("BookAppointmentNew", NewBooking("newpat1", "newdoc1"))["BookAppointmentNewResult"];

        Assert.Equal(("0000", "Success", "09:30"), ((string)reply["ResponseCode"], (string)reply["Message"], (string)reply["AppointmentTime"]));
        using var db = ApiFixture.Db();
        Assert.Equal("09:30", db.PatientBookings.Single(b => b.PatientId == "newpat1").BookingSlot);
        Assert.Single(db.Doctorbookingnews.Where(b => b.DoctorId == "newdoc1"));
        // The patient's mobile number picks this test's SMS out of the shared log. The doctor's
        // name appears form-encoded, with + in place of the space.
        var sms = Assert.Single(api.Outside.At("/sms"), r => r.Body.Contains("03007654321"));
        Assert.Contains("Sara+Aziz", sms.Body);
        // Filtered by this test's two tokens, because other tests' pushes are in the same log.
        var pushes = api.Outside.At("/fcm/send").Where(r => r.Body.Contains("newpat1-token") || r.Body.Contains("newdoc1-token")).ToList();
        Assert.Equal(2, pushes.Count);
        // key=test-key is the Fcm:ServerKey setting as it appears in the header.
        Assert.All(pushes, p => Assert.Equal("key=test-key", p.Authorization));
        Assert.Contains("Booking Reserved", pushes.Single(p => p.Body.Contains("newpat1-token")).Body);
        Assert.Contains("New Appointment", pushes.Single(p => p.Body.Contains("newdoc1-token")).Body);
    }

    [Fact]
    public void BookAppointmentNew_refuses_a_booked_slot_and_pushes_nothing_when_the_sms_fails()
    {
        ApiFixture.AddDoctor("newdoc2");
        ApiFixture.AddPatient("newpat2", "newpat2@clinic.example", "03001231231");
        ApiFixture.Add(new DeviceToken { PatientId = "newpat2", DeviceTokenColumn = "newpat2-token", Os = "Android", Status = "Active" });
        // The SMS gateway answers with an error for this booking only; the finally block restores
        // the normal reply for later tests.
        api.Outside.Replies["/sms"] = "Error: invalid mobile number.";
        try
        {
            // The booking is still reported as made even though the SMS failed.
            Assert.Equal("Success", (string)api.Post("BookAppointmentNew", NewBooking("newpat2", "newdoc2"))["BookAppointmentNewResult"]["Message"]);
        }
        finally
        {
            api.Outside.Replies["/sms"] = "Message Sent to Telecom.";
        }

        // Booking the same slot again is refused.
        Assert.Equal("Slot Already Booked or Invalid Date", (string)api.Post("BookAppointmentNew", NewBooking("newpat2", "newdoc2"))["BookAppointmentNewResult"]["Message"]);
        // Neither token received a push, from the SMS-failed booking or from the refused one.
        Assert.DoesNotContain(api.Outside.At("/fcm/send"), r => r.Body.Contains("newpat2-token") || r.Body.Contains("newdoc2-token"));
        using var db = ApiFixture.Db();
        Assert.Single(db.PatientBookings.Where(b => b.PatientId == "newpat2"));
    }

    [Fact]
    public void BookAppointmentNew_reports_a_stored_booking_as_made_when_the_patient_has_no_profile()
    {
        // There is no AddPatient call, so newpat3 has no user or profile row.
        ApiFixture.AddDoctor("newdoc3");

        Assert.Equal("Success", (string)api.Post("BookAppointmentNew", NewBooking("newpat3", "newdoc3"))["BookAppointmentNewResult"]["Message"]);
        using var db = ApiFixture.Db();
        Assert.Single(db.PatientBookings.Where(b => b.PatientId == "newpat3"));
    }

    [Fact]
    public void BookAppointmentNew_stores_the_date_it_looked_the_weekday_up_for_on_a_day_first_server()
    {
        ApiFixture.AddDoctor("newdoc4");
        var monday = ApiFixture.NextDay(DayOfWeek.Monday);
        // Sets the default culture of threads in this process that have none set explicitly to
        // day-first en-GB; setting it to null in finally restores the default for other tests.
        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-GB");
        try
        {
            // The date is sent month-first; read day-first, the month and day would swap and the
            // weekday lookup could land on another day.
            var reply = api.Post("BookAppointmentNew", NewBooking("newpat4", "newdoc4", monday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)));
            Assert.Equal("0000", (string)reply["BookAppointmentNewResult"]["ResponseCode"]);
        }
        finally
        {
            CultureInfo.DefaultThreadCurrentCulture = null;
        }

        using var db = ApiFixture.Db();
        // The stored date must be the Monday itself, not the swapped reading.
        Assert.Equal(monday, db.PatientBookings.Single(b => b.PatientId == "newpat4").AppointmentDate);
    }

    [Fact]
    public void CustomerAppointment_lists_the_bookings_and_marks_a_past_one_missed()
    {
        // One Active booking three days past and one three days ahead, both with doc1, which has
        // no feedback.
        ApiFixture.Add(new PatientBooking { PatientId = "apppat1", DoctorId = "doc1", BookingSlot = "09:00", Status = "Active", AppointmentDate = DateTime.Today.AddDays(-3), BookingDate = DateTime.Today.AddDays(-5) },
            new PatientBooking { PatientId = "apppat1", DoctorId = "doc1", BookingSlot = "09:30", Status = "Active", AppointmentDate = DateTime.Today.AddDays(3), BookingDate = DateTime.Today });

        var reply = api.Post("CustomerAppointment", new { CustomerId = "apppat1" })["CustomerAppointmentResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // The future booking comes first, and the past one is now reported as Missed.
        Assert.Equal([("09:30", "Active"), ("09:00", "Missed")], reply["AppointmentList"].Select(a => ((string)a["AppointmentTime"], (string)a["Status"])));
        Assert.Equal(("Sara Aziz", "0", "KEMU"), ((string)reply["AppointmentList"][0]["DoctorName"], (string)reply["AppointmentList"][0]["DoctorRating"], (string)reply["AppointmentList"][0]["DoctorInstitute"]));
        using var db = ApiFixture.Db();
        // Missed is also written back to the stored row.
        Assert.Equal("Missed", db.PatientBookings.Single(b => b.PatientId == "apppat1" && b.BookingSlot == "09:00").Status);
    }
}
