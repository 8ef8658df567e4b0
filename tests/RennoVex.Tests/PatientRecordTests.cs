/*
 * Integration tests that post JSON bodies to the API through the "api" collection fixture, then
 * check the reply and the rows written to the database. Each test seeds its own rows with
 * ApiFixture.Add and uses patient ids that no other test here uses, so tests sharing the fixture
 * don't see each other's data. Replies are read by name from a "…Result" object, with ResponseCode
 * "0000" meaning success and "0001" or a Message signalling failure.
 */
using RennoVex.Models;

namespace RennoVex.Tests;

[Collection("api")]
public class PatientRecordTests(ApiFixture api)
{
    /// <summary>
    /// Builds a consultation for doctor "doc1" with a fixed type, complaint and diagnosis, so only
    /// id, patient and date vary. The date string is parsed with DateTime.Parse, which follows the
    /// current culture.
    /// </summary>
    private static Consultation Consultation(int id, string patient, string date) =>
        new() { Id = id, PatientId = patient, DoctorId = "doc1", ConsultationDate = DateTime.Parse(date), ConsultationType = "Video", Complaint = "Cough", Diagnosis = "Flu" };

    [Fact]
    public void SubmitQuestion_stores_the_question_with_names_for_the_ids()
    {
        // Disease, Allergy and Medicine are comma-separated id lists. The assertion expects each
        // id stored as its name followed by a comma, so "1,3," becomes "Asthma,Flu,". The empty
        // entry after the final comma adds nothing.
        var reply = api.Post("SubmitQuestion", new { PatientProfileId = "ask1", Question = "Cough?", TreatmentType = "Online", Disease = "1,3,", Allergy = "2", Medicine = "1,2" })["SubmitQuestionResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        using var db = ApiFixture.Db();
        var question = db.PatientQuestions.Single(q => q.PatientId == "ask1");
        Assert.Equal(("Cough?", "Asthma,Flu,", "Pollen,", "Panadol,Brufen,", "Active"), (question.Question, question.Disease, question.Allergy, question.OnDoseMedicine, question.Status));
    }

    [Fact]
    public void SubmitQuestion_fails_on_an_unknown_id_and_stores_nothing()
    {
        // Disease id 9 has no name, so the whole question is expected to be rejected, and the
        // later query checks that no row was written for ask2.
        var reply = api.Post("SubmitQuestion", new { PatientProfileId = "ask2", Question = "?", Disease = "9", Allergy = "", Medicine = "" })["SubmitQuestionResult"];

        Assert.Equal(("0001", "Failed"), ((string)reply["ResponseCode"], (string)reply["Message"]));
        using var db = ApiFixture.Db();
        Assert.False(db.PatientQuestions.Any(q => q.PatientId == "ask2"));
    }

    [Fact]
    public void CustomerQuestion_lists_questions_with_the_answering_doctor()
    {
        // One question is answered by doc1 and one is still open with no doctor. The open one is
        // expected back with a null Answer and a null DoctorName.
        ApiFixture.Add(new PatientQuestion { PatientId = "ask3", Question = "Fever?", Answer = "Rest", Doctorid = "doc1", Status = "Answered", QuestionDate = DateTime.Today, AnswerDate = DateTime.Today },
            new PatientQuestion { PatientId = "ask3", Question = "Rash?", Status = "Active", QuestionDate = DateTime.Today, AnswerDate = DateTime.Today });

        var reply = api.Post("CustomerQuestion", new { CustomerId = "ask3" })["CustomerQuestionResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // QuestionDate is compared with the part of today's default ToString before the first
        // space, so the expected text follows the current culture's date format.
        var today = DateTime.Today.ToString().Split(' ')[0];
        Assert.Equal([("Fever?", "Rest", "Sara Aziz", today), ("Rash?", null, null, today)],
            reply["QuestionList"].Select(q => ((string)q["Question"], (string)q["Answer"], (string)q["DoctorName"], (string)q["QuestionDate"])));
        Assert.Equal("No Appointments Found", (string)api.Post("CustomerQuestion", new { CustomerId = "nobody" })["CustomerQuestionResult"]["Message"]);
    }

    [Fact]
    public void CustomerConsultation_lists_consultations_newest_first_with_their_prescriptions()
    {
        // Consultations 101 and 102 are a month apart, and only 101 gets a prescription line.
        // Newest first puts 102 at index 0, so 101's medicine is read from index 1.
        ApiFixture.Add(Consultation(101, "cons1", "2026-01-05"), Consultation(102, "cons1", "2026-02-05"),
            new PrescribeDetial { ConsultationId = 101, MedicineNameId = 1, Morning = "1", Night = "1", Days = "5" });

        var reply = api.Post("CustomerConsultation", new { CustomerId = "cons1" })["CustomerConsultationResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        var list = reply["ConusltationList"];
        Assert.Equal(["102", "101"], list.Select(c => (string)c["id"]));
        // A consultation with no remarks set is expected to report Remarks as "-".
        Assert.Equal(("Sara Aziz", "-", "Flu"), ((string)list[0]["DoctorName"], (string)list[0]["Remarks"], (string)list[0]["Diagnosis"]));
        Assert.Equal(("Panadol", "5"), ((string)list[1]["Consultationdetails"][0]["medicineName"], (string)list[1]["Consultationdetails"][0]["noOfDays"]));
    }

    [Fact]
    public void CustomerConsultationWithDate_returns_only_the_consultations_inside_the_range()
    {
        // These are boundary seeds. 201 falls one hour before DateFrom and 204 at midnight after
        // DateTo, while 203 at 18:00 on DateTo must be included. The range is therefore expected
        // to cover all of the final day but not the following midnight.
        ApiFixture.Add(Consultation(201, "cons2", "2026-11-30 23:00"), Consultation(202, "cons2", "2026-12-01 08:00"),
            Consultation(203, "cons2", "2026-12-10 18:00"), Consultation(204, "cons2", "2026-12-11 00:00"),
            new PrescribeDetial { ConsultationId = 202, MedicineNameId = 1, Morning = "1", Day = "0", Night = "1", Days = "3" });

        var reply = api.Post("CustomerConsultationWithDate", new { CustomerId = "cons2", DateFrom = "2026-12-01", DateTo = "2026-12-10" })["CustomerConsultationWithDateResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // Unlike CustomerConsultation, this reply is expected in ascending date order.
        Assert.Equal(["202", "203"], reply["ConusltationList"].Select(c => (string)c["id"]));
        Assert.Equal(("Panadol", "0"), ((string)reply["ConusltationList"][0]["Consultationdetails"][0]["medicineName"], (string)reply["ConusltationList"][0]["Consultationdetails"][0]["day"]));
    }

    [Fact]
    public void NorvefenSdkFeedback_stores_the_rating_and_fails_on_one_that_is_not_a_number()
    {
        var reply = api.Post("NorvefenSdkFeedback", new { CustomerId = "sdk1", feeback = "Nice app", rating = "4.5" })["NorvefenSdkFeedbackResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        // The rating "good" does not parse as a number, so this call fails. The Single below then
        // confirms that only the first feedback row exists for sdk1.
        Assert.Equal("Failed", (string)api.Post("NorvefenSdkFeedback", new { CustomerId = "sdk1", feeback = "?", rating = "good" })["NorvefenSdkFeedbackResult"]["Message"]);
        using var db = ApiFixture.Db();
        var feedback = db.NorvefenSdkfeedbacks.Single(f => f.PatientProfileId == "sdk1");
        Assert.Equal(("Nice app", 4.5f), (feedback.Feedback, feedback.Rating));
    }

    [Fact]
    public void DoctorFeedback_stores_the_rating_for_the_doctor()
    {
        // The string Rating "5" is expected to be stored as 5f in RatingPoints, and CustomerId is
        // expected to be stored as PatientId.
        var reply = api.Post("DoctorFeedback", new { CustomerId = "fb1", DoctorId = "fbdoc1", Feeback = "Kind", Rating = "5" })["DoctorFeedbackResult"];

        Assert.Equal("0000", (string)reply["ResponseCode"]);
        using var db = ApiFixture.Db();
        var feedback = db.FeedBacks.Single(f => f.DoctorId == "fbdoc1");
        Assert.Equal(("fb1", "Kind", 5f), (feedback.PatientId, feedback.FeedbackText, feedback.RatingPoints));
    }
}
