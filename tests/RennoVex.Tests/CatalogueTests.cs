/*
 * Checks the reference and doctor-list endpoints against the rows stored by ApiFixture.Seed and
 * AddDoctor. Requests carrying the key YOUR_API_KEY get the lists, while a wrong key gets code
 * 0001. Other tests keep adding doctors to the shared database, so doctors are picked out by id
 * and only the known rows are checked.
 */
using Newtonsoft.Json.Linq;
using RennoVex.Models;

namespace RennoVex.Tests;

[Collection("api")]
public class CatalogueTests(ApiFixture api)
{
    /// <summary>
    /// Single fails the test if the id is missing or listed twice.
    /// </summary>
    private static JToken Doctor(JToken doctors, string id) => doctors.Single(d => (string)d["ApplicationUserId"] == id);

    /// <summary>
    /// doc1's week, Monday to Saturday, each day under its own name: slot 2 on Monday and slot 1
    /// on Tuesday.
    /// </summary>
    private static void AssertScheduleOfDoc1(JToken doctor)
    {
        // Each day's Slots holds its slot numbers joined with a trailing comma, so slot 2 alone
        // reads 2,.
        var schedule = doctor["DoctorSchedule"].Select(d => ((string)d["Day"], (string)d["Slots"])).ToList();
        // All six days appear, including those with no schedule rows.
        Assert.Equal(["Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"], schedule.Select(d => d.Item1));
        Assert.Equal(("Monday", "2,"), schedule[0]);
        Assert.Equal(("Tuesday", "1,"), schedule[1]);
    }

    [Fact]
    public void GetDetails_lists_every_reference_list_and_shows_200000_as_unlimited()
    {
        var reply = api.Post("GetDetails", new { Key = "YOUR_API_KEY" })["GetDetailsResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        var pakistan = reply["CountryDetails"].Single(c => (string)c["CountryName"] == "Pakistan");
        // Cities come back in the order they were seeded.
        Assert.Equal(["Lahore", "Karachi"], pakistan["CityModels"].Select(c => (string)c["CityName"]));
        Assert.Equal(["Asthma", "Diabetes", "Flu"], reply["DiseaseDetails"].Select(d => (string)d["DiseaseName"]));
        Assert.Equal(["Dust", "Pollen"], reply["AllergyDetails"].Select(d => (string)d["AllergyName"]));
        Assert.Equal("Dengue", (string)reply["TrendDiseaseDetails"].Single()["TrenddiseaseName"]);
        Assert.Equal("Heart", (string)reply["CategoryDetails"].Single()["CategoryName"]);
        Assert.Equal(["Panadol", "Brufen"], reply["MediceneDetails"].Select(d => (string)d["MedicineName"]));
        Assert.Equal("Acme", (string)reply["CompanyCode"].Single()["Company"]);
        Assert.Equal(["09:00", "09:30", "10:00"], reply["DoctorSlots"].Select(d => (string)d["Time"]));
        var product = reply["ProductDetails"].Single();
        // 200000 is shown as Unlimited while 10 stays a number; only the Digital product is
        // expected, though a Portal one is also seeded.
        Assert.Equal(("Gold", "Unlimited", "10"), ((string)product["Description"], (string)product["VoiceCallLimit"], (string)product["VideoCallLimit"]));
        Assert.Equal(1, (int)reply["PaymentDetails"].Single()["id"]);
    }

    [Fact]
    public void A_wrong_key_gets_invalid_key_and_no_lists()
    {
        var details = api.Post("GetDetails", new { Key = "wrong" })["GetDetailsResult"];
        var doctors = api.Post("DoctorList", new { Key = "wrong" })["DoctorListResult"];

        Assert.Equal(("0001", "Invalid key"), ((string)details["ResponseCode"], (string)details["Message"]));
        // A wrong key leaves the lists null here, but DoctorList returns an empty array.
        Assert.Equal(JTokenType.Null, details["CountryDetails"].Type);
        Assert.Equal(("0001", "Invalid key"), ((string)doctors["ResponseCode"], (string)doctors["Message"]));
        Assert.Empty(doctors["Doctorprofiles"]);
    }

    [Fact]
    public void DoctorList_rates_approved_doctors_by_their_average_feedback_and_0_without_any()
    {
        // Specialty 2 with ratings 4 and 5, which average to 4.5.
        ApiFixture.AddDoctor("rated1", 2, 4, 5);
        // Pending status keeps this doctor out even with portal approval.
        ApiFixture.Add(new DoctorProfile { ApplicationUserId = "pending1", Status = "Pending", ForPortalStatus = "Approved", DoctorSpecialtyId = 2 });

        var reply = api.Post("DoctorList", new { Key = "YOUR_API_KEY" })["DoctorListResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        Assert.Equal("0", (string)Doctor(reply["Doctorprofiles"], "doc1")["Rate"]);
        var rated = Doctor(reply["Doctorprofiles"], "rated1");
        // Education comes from the qualification row, not from Allqualifications, as the odd1 test
        // shows.
        Assert.Equal(("4.5", "Dermatology", "MBBS", "rated1@clinic.example"), ((string)rated["Rate"], (string)rated["DoctorSpecialty"], (string)rated["Education"], (string)rated["Email"]));
        Assert.DoesNotContain(reply["Doctorprofiles"], d => (string)d["ApplicationUserId"] == "pending1");
    }

    [Fact]
    public void TrendingDiseaseDetails_returns_the_topic_and_its_specialty_doctors_with_their_week()
    {
        var reply = api.Post("TrendingDiseaseDetails", new { Id = "1" })["TrendingDiseaseDetailsResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        Assert.Equal("Fever", (string)reply["TrendingDiseaseDetails"]["Diseasedescription"]);
        // Topic 1 names specialty 1, so doc1 is listed.
        var doctor = Doctor(reply["TrendingDoctorprofiles"], "doc1");
        // The country and city names Pakistan and Lahore come back as the seeded ids 1 and 10.
        Assert.Equal(("1", "10", "0"), ((string)doctor["CountryId"], (string)doctor["CityId"], (string)doctor["Rate"]));
        AssertScheduleOfDoc1(doctor);
        // An unknown topic id gets a message instead of a failure status.
        Assert.Equal("InvalidTrendingId", (string)api.Post("TrendingDiseaseDetails", new { Id = "99" })["TrendingDiseaseDetailsResult"]["Message"]);
    }

    [Fact]
    public void TrendingDiseaseDetailsNew_returns_the_topic_details_and_doctors_with_their_week()
    {
        var reply = api.Post("TrendingDiseaseDetailsNew", new { Id = "1" })["TrendingDiseaseDetailsNewResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // Taken from the seeded TrendingTopicDetail row of topic 1.
        Assert.Equal(("Spread", "Mosquitoes"), ((string)reply["TrendDiseaseDetailsList"].Single()["Title"], (string)reply["TrendDiseaseDetailsList"].Single()["Description"]));
        AssertScheduleOfDoc1(Doctor(reply["TrendingDoctorprofiles"], "doc1"));
    }

    [Fact]
    public void CategoryDiseaseDetails_returns_the_category_topics_and_doctors_with_their_week()
    {
        var reply = api.Post("CategoryDiseaseDetails", new { Id = "5" })["CategoryDiseaseDetailsResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // Topic 1 has category 5, so it is the only subcategory.
        Assert.Equal(("1", "Dengue"), ((string)reply["SubCategoryDetails"].Single()["Id"], (string)reply["SubCategoryDetails"].Single()["Name"]));
        AssertScheduleOfDoc1(Doctor(reply["CategoryDoctorprofiles"], "doc1"));
    }

    [Fact]
    public void The_doctor_lists_keep_a_doctor_without_qualification_known_place_or_known_slot_time()
    {
        // This doctor has no user row, no qualification row, a country and city absent from the
        // seeded tables, and a schedule row with time 11:15 and slot 9, neither of which is
        // seeded. Specialty 1 and category 5 still put it in every list.
        ApiFixture.Add(new DoctorProfile
            {
                ApplicationUserId = "odd1", Country = "Narnia", City = "Atlantis", Status = "Approved", ForPortalStatus = "Approved",
                OnlineDoctor = "True", Allqualifications = "MBBS", DoctorDutyTime = "9-5", DoctorSpecialtyId = 1, DoctorCategoryId = 5,
            },
            new Doctorbookingschedule { DoctorId = "odd1", WeekDay = "Monday", SlotTime = "11:15:00", Slot1 = "9" });

        // Education stays null without a qualification row, even though Allqualifications is set.
        Assert.Null((string)Doctor(api.Post("DoctorList", new { Key = "YOUR_API_KEY" })["DoctorListResult"]["Doctorprofiles"], "odd1")["Education"]);
        foreach (var doctor in new[]
        {
            Doctor(api.Post("TrendingDiseaseDetails", new { Id = "1" })["TrendingDiseaseDetailsResult"]["TrendingDoctorprofiles"], "odd1"),
            Doctor(api.Post("TrendingDiseaseDetailsNew", new { Id = "1" })["TrendingDiseaseDetailsNewResult"]["TrendingDoctorprofiles"], "odd1"),
            Doctor(api.Post("CategoryDiseaseDetails", new { Id = "5" })["CategoryDiseaseDetailsResult"]["CategoryDoctorprofiles"], "odd1"),
        })
        {
            // An unmatched country and city leave their ids null rather than dropping the doctor.
            Assert.Equal((null, null, null), ((string)doctor["CountryId"], (string)doctor["CityId"], (string)doctor["Education"]));
            // The unseeded schedule row adds nothing, which leaves Monday's slots empty.
            Assert.Equal(("Monday", ""), ((string)doctor["DoctorSchedule"][0]["Day"], (string)doctor["DoctorSchedule"][0]["Slots"]));
        }
    }

    [Fact]
    public void ClaimsServices_lists_the_five_services()
    {
        var reply = api.Post("ClaimsServices", new { })["ClaimsServicesResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // These are fixed names, not read from any seeded rows.
        Assert.Equal(["Khushal Zindagi(KZ)", "WHS", "Khushal Tahafuz(KT)", "Khushal Muhafiz (KM)", "Khushal Amdani (KA)"],
            reply["ClaimsServicesDetails"].Select(s => (string)s["Name"]));
        Assert.Equal("http://portal.example/PolicyDocument/KZ.pdf", (string)reply["ClaimsServicesDetails"][0]["DocumentUrl"]);
    }
}
