/*
 * Drives the account endpoints through the running API and checks both the JSON reply and the rows
 * left in the database: login with its package summary, password reset, logout, lookup by number,
 * customer data and free calls. Each test seeds its own users, with ids like login1 or forgot2, so
 * rows from other tests don't change its lookups. Each reply is read as a "<Name>Result" object
 * whose ResponseCode is "0000" on success, beside a Message. Fixture patients log in with
 * ApiFixture.Password and start with three free calls.
 */
using Microsoft.EntityFrameworkCore;
using RennoVex.Models;

namespace RennoVex.Tests;

/// <summary>
/// Belongs to xUnit's "api" collection, which shares one ApiFixture among its classes and runs
/// their tests one at a time.
/// </summary>
[Collection("api")]
public class AccountTests(ApiFixture api)
{
    /// <summary>
    /// Returns only the Message, which in these tests is "Success", "Invalid username or password"
    /// or "User not found".
    /// </summary>
    private string Login(string email, string password) =>
        (string)api.Post("Login", new { Email = email, Password = password, DeviceToken = "t", OS = "iOS" })["LoginResult"]["Message"];

    [Fact]
    public void Login_returns_the_profile_with_diseases_and_package_and_registers_the_device()
    {
        ApiFixture.AddPatient("login1", "login1@clinic.example");
        // Disease ids 1 and 2 come back as the names "Asthma,Diabetes,", each followed by a comma,
        // and product 1 is reported as Gold.
        ApiFixture.Add(new PatientDisease { PatientProfileId = "login1", DiseaseListid = 1 },
            new PatientDisease { PatientProfileId = "login1", DiseaseListid = 2 },
            new WeeklySubscription { PatientProfileId = "login1", InsuranceProductId = 1, ActiveDate = DateTime.Today, ExpiryDate = DateTime.Today.AddDays(30), VideoCalls = 4, VoiceCalls = 5 });

        var reply = api.Post("Login", new { Email = "login1@clinic.example", Password = ApiFixture.Password, DeviceToken = "tok-login1", OS = "Android", DeviceName = "Pixel" })["LoginResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        var profile = reply["CustomerProfile"];
        Assert.Equal("Asthma,Diabetes,", (string)profile["Disease"]);
        // The totals come from product 1's limits, 200000 voice (unlimited) and 10 video; the
        // remaining 5 voice and 4 video calls come from the subscription.
        Assert.Equal(("Active", "Gold", "200000", "10", "5", "4"), ((string)profile["PackageStatus"], (string)profile["PackageSubscribed"],
            (string)profile["TotalVoiceCalls"], (string)profile["TotalVideoCalls"], (string)profile["VoiceCalls"], (string)profile["VideoCalls"]));
        using var db = ApiFixture.Db();
        // Login stored the posted device fields with status Active.
        var token = db.DeviceTokens.Single(t => t.PatientId == "login1");
        Assert.Equal(("tok-login1", "Active", "Android", "Pixel"), (token.DeviceTokenColumn, token.Status, token.Os, token.DeviceName));
        Assert.Equal("-", db.PatientProfiles.Find("login1").EmployeeCode);
    }

    [Fact]
    public void Login_takes_a_plus92_number_as_the_local_mobile_number()
    {
        ApiFixture.AddPatient("login2", "03211234567");

        // "+92" stands for the leading 0, so +923211234567 finds the user stored as 03211234567,
        // and the reply shows the stored form.
        var reply = api.Post("Login", new { Email = "+923211234567", Password = ApiFixture.Password, DeviceToken = "t", OS = "iOS" })["LoginResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        Assert.Equal("03211234567", (string)reply["CustomerProfile"]["Email"]);
    }

    [Fact]
    public void Login_refuses_a_wrong_password_an_unreadable_hash_and_an_unknown_user()
    {
        ApiFixture.AddPatient("login3", "login3@clinic.example");
        // An unreadable hash gets the same answer as a wrong password, not an error.
        ApiFixture.Add(new AspNetUser { Id = "login4", Email = "login4@clinic.example", PasswordHash = "not a hash" });

        Assert.Equal("Invalid username or password", Login("login3@clinic.example", "wrong"));
        Assert.Equal("Invalid username or password", Login("login4@clinic.example", ApiFixture.Password));
        Assert.Equal("User not found", Login("nobody@clinic.example", ApiFixture.Password));
    }

    [Fact]
    public void Login_reports_an_expired_package_and_leaves_portal_packages_out()
    {
        ApiFixture.AddPatient("login5", "login5@clinic.example");
        ApiFixture.AddPatient("login6", "login6@clinic.example");
        ApiFixture.AddPatient("login7", "login7@clinic.example");
        // login7 has a current and an expired subscription to product 1; the current one decides,
        // although the expired one was added after it.
        ApiFixture.Add(new WeeklySubscription { PatientProfileId = "login5", InsuranceProductId = 1, ExpiryDate = DateTime.Today.AddDays(-1) },
            new WeeklySubscription { PatientProfileId = "login6", InsuranceProductId = 2, ExpiryDate = DateTime.Today.AddDays(30) },
            new WeeklySubscription { PatientProfileId = "login7", InsuranceProductId = 1, ExpiryDate = DateTime.Today.AddDays(30) },
            new WeeklySubscription { PatientProfileId = "login7", InsuranceProductId = 1, ExpiryDate = DateTime.Today.AddDays(-30) });

        // Posted with no device fields, which Login doesn't need.
        var expired = api.Post("Login", new { Email = "login5@clinic.example", Password = ApiFixture.Password })["LoginResult"]["CustomerProfile"];
        var portalOnly = api.Post("Login", new { Email = "login6@clinic.example", Password = ApiFixture.Password })["LoginResult"]["CustomerProfile"];
        var renewed = api.Post("Login", new { Email = "login7@clinic.example", Password = ApiFixture.Password })["LoginResult"]["CustomerProfile"];

        // An expired package reads "NonActive date issue" with no package name, and a product 2
        // subscription counts as no package, with VideoCalls "000".
        Assert.Equal(("NonActive date issue", "None"), ((string)expired["PackageStatus"], (string)expired["PackageSubscribed"]));
        Assert.Equal(("NonActive no Package", "000"), ((string)portalOnly["PackageStatus"], (string)portalOnly["VideoCalls"]));
        Assert.Equal(("Active", "Gold"), ((string)renewed["PackageStatus"], (string)renewed["PackageSubscribed"]));
    }

    [Fact]
    public void ForgotPassword_replaces_the_password_that_Login_checks()
    {
        ApiFixture.AddPatient("forgot1", "03331234567");

        // The reset takes the +92 form of the number, as Login does.
        var reply = api.Post("ForgotPassword", new { Email = "+923331234567", Password = "newpass" })["ForgotPasswordResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        Assert.Equal("Success", Login("03331234567", "newpass"));
        Assert.Equal("Invalid username or password", Login("03331234567", ApiFixture.Password));
        Assert.Equal("Fail", (string)api.Post("ForgotPassword", new { Email = "nobody@clinic.example", Password = "x" })["ForgotPasswordResult"]["Message"]);
    }

    [Fact]
    public void ForgotPassword_fails_when_the_database_refuses_the_update()
    {
        ApiFixture.AddPatient("forgot2", "forgot2@clinic.example");
        using (var db = ApiFixture.Db())
        {
            // This SQLite trigger aborts every update of this user's row, so the reset's update
            // fails; the reply must be Fail, and the old password must still work.
            db.Database.ExecuteSqlRaw("CREATE TRIGGER refuse_forgot2 BEFORE UPDATE ON AspNetUsers WHEN OLD.Id = 'forgot2' BEGIN SELECT RAISE(ABORT, 'refused'); END");
        }

        Assert.Equal("Fail", (string)api.Post("ForgotPassword", new { Email = "forgot2@clinic.example", Password = "newpass" })["ForgotPasswordResult"]["Message"]);
        Assert.Equal("Success", Login("forgot2@clinic.example", ApiFixture.Password));
    }

    [Fact]
    public void Logout_marks_the_device_token_logged_out()
    {
        // Seeded straight into the table, so no profile is needed.
        ApiFixture.Add(new DeviceToken { PatientId = "logout1", DeviceTokenColumn = "tok-logout", Status = "Active" });

        var reply = api.Post("Logout", new { UserID = "logout1", DeviceToken = "tok-logout" })["LogoutResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        using var db = ApiFixture.Db();
        Assert.Equal("LoggedOut", db.DeviceTokens.Single(t => t.PatientId == "logout1").Status);
        Assert.Equal("Failed", (string)api.Post("Logout", new { UserID = "logout1", DeviceToken = "other" })["LogoutResult"]["Message"]);
    }

    [Fact]
    public void CheckPatient_finds_a_user_by_plus92_number()
    {
        ApiFixture.AddPatient("check1", "03451234567");

        Assert.Equal("Success", (string)api.Post("CheckPatient", new { Email = "+923451234567" })["CheckPatientResult"]["Message"]);
        // A number with no user behind it.
        Assert.Equal("User Not Found", (string)api.Post("CheckPatient", new { Email = "+923450000000" })["CheckPatientResult"]["Message"]);
    }

    [Fact]
    public void GetcustomerData_returns_the_patient_and_package_by_mobile_number()
    {
        ApiFixture.AddPatient("data1", "03011111111@clinic.example", "03011111111");
        // Only the unexpired subscription is reported, giving 2 video and 1 voice call; disease 3
        // is Flu, and Freecall is the fixture's 3.
        ApiFixture.Add(new PatientDisease { PatientProfileId = "data1", DiseaseListid = 3 },
            new WeeklySubscription { PatientProfileId = "data1", InsuranceProductId = 1, ExpiryDate = DateTime.Today.AddDays(-30) },
            new WeeklySubscription { PatientProfileId = "data1", InsuranceProductId = 1, ExpiryDate = DateTime.Today.AddDays(3), VideoCalls = 2, VoiceCalls = 1 });

        var reply = api.Post("GetcustomerData", new { CustomerMobilenumber = "03011111111", Corporate = "None" })["GetcustomerDataResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        var data = reply["CustomerData"];
        Assert.Equal(("data1", "Flu,", "3", "Gold", "2", "1"), ((string)data["ApplicationUserId"], (string)data["Disease"], (string)data["Freecall"],
            (string)data["PackageSubscribed"], (string)data["VideoCalls"], (string)data["VoiceCalls"]));
    }

    [Fact]
    public void GetcustomerData_looks_corporate_users_up_by_their_domain_and_gives_members_the_daily_package()
    {
        ApiFixture.AddPatient("data2", "03022222222@insurer.example", "03022222222");
        using (var db = ApiFixture.Db())
        {
            // As a member, the patient is given "Daily Package" with 5 video calls, though no
            // subscription was added.
            db.PatientProfiles.Find("data2").Patientcompany = "AlraDor Member";
            db.SaveChanges();
        }

        var corporate = api.Post("GetcustomerData", new { CustomerMobilenumber = "03022222222", Corporate = "LORDEVIA" })["GetcustomerDataResult"];
        var other = api.Post("GetcustomerData", new { CustomerMobilenumber = "03022222222", Corporate = "None" })["GetcustomerDataResult"];

        Assert.Equal(("Daily Package", "5"), ((string)corporate["CustomerData"]["PackageSubscribed"], (string)corporate["CustomerData"]["VideoCalls"]));
        // With Corporate "None", the same number finds nobody, whereas data1, on clinic.example,
        // was found that way.
        Assert.Equal("User not found", (string)other["Message"]);
    }

    [Fact]
    public void Updatefreecall_takes_one_free_call()
    {
        ApiFixture.AddPatient("free1", "free1@clinic.example");

        var reply = api.Post("updatefreecall", new { CustomerId = "free1" })["updatefreecallResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        using var db = ApiFixture.Db();
        // Three free calls less one gives 2; an unknown id replies Failed.
        Assert.Equal(2, db.PatientProfiles.Find("free1").Freecall);
        Assert.Equal("Failed", (string)api.Post("updatefreecall", new { CustomerId = "nobody" })["updatefreecallResult"]["Message"]);
    }
}
