/*
 * Serves two POST actions of the patient API. The first gathers, for one category id, its trending
 * topics and the approved doctors in that category. Each doctor comes with country and city ids,
 * an average rating, a first qualification and a weekly slot map built by matching booking times
 * to DoctorSlot rows. The second turns comma-separated disease, allergy and medicine ids into
 * comma-joined names and stores them with the question as a new PatientQuestion. Both assign the
 * controller's shared context field a fresh database context before any query. Both return their
 * result inside a wrapper object that carries a Message and a four-digit ResponseCode.
 */
using static RennoVex.ResponseContract;
using RennoVex.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using patient = RennoVex.Patient.Params;
using System.Data;
using System.Net.Mail;

namespace RennoVex.Controllers
{
    public partial class PatientController : ControllerBase
    {
        /// <summary>
        /// Builds the category data in two independent steps: topics whose CategoryId equals the
        /// parsed id, then the doctors of that category. The doctor step does not use the topic
        /// step's result, and it sets Message and ResponseCode in both of its branches.
        /// </summary>
        [Route("CategoryDiseaseDetails")]

        [HttpPost]
        public ResponseContract.WrapCategoryDetailResult CategoryDiseaseDetails(RennoVex.Patient.Params.Paramstrending param)
        {
            // Replaces the shared context field, so every query below runs on a context created
            // for this call.
            context = new mangemen_norvefenContext();
            string days = "";

            CategoryDetailResult response = new CategoryDetailResult();

            // Both lists start empty so the response carries empty arrays rather than nulls when
            // nothing matches.
            response.SubCategoryDetails = new List<CategoryDetailsContract>();
            response.CategoryDoctorprofiles = new List<DoctorProfileDataContract1>();
            List<CategoryDetailsContract> subCategories = new List<CategoryDetailsContract>();


            // A missing or non-numeric Id leaves intId at 0, and both queries then look for
            // category 0 instead of failing.
            int.TryParse(param.Id, out int intId);
            var Trendingexistence = context.TrendingTopics.Where(x => x.CategoryId == intId).ToList();
            DoctorProfileDataContract1 doctorProfile;
            List<CountryName> countries;
            List<CityNames1> cities;
            if (Trendingexistence.Count > 0)
            {
                foreach (var a in Trendingexistence)
                {
                    // Each topic becomes one entry, with its int Id turned into a string and its
                    // description, prevention and symptoms copied as they are.
                    subCategories.Add(new CategoryDetailsContract()
                    {
                        Id = a.Id.ToString(),
                        Name = a.TopicName,
                        Diseasedescription = a.Description,
                        DiseasePrevention = a.Prevention,
                        DiseaseSymptoms = a.Symptoms
                    });
                }

                response.SubCategoryDetails = subCategories;
            }
            else
            {
                response.Message = "InvalidTrendingId";
                response.ResponseCode = "0001";

            }

            doctorProfile = new DoctorProfileDataContract1();
            // The country and city tables are read once per request and searched in memory inside
            // the loop, rather than queried for each doctor.
            countries = context.CountryNames.ToList();
            cities = context.CityNames1s.ToList();

            // Only doctors in the parsed category whose Status is Approved and whose portal status
            // is Approved or TempApproved are listed; their specialty and booking schedules are
            // loaded with them.
            var AllDoctors = context.DoctorProfiles.Include(d => d.DoctorSpecialty)
                                                               .Include(x => x.Doctorbookingschedules)
                                                               .Where(x => x.Status == "Approved" && (x.ForPortalStatus == "Approved" || x.ForPortalStatus == "TempApproved") && x.DoctorCategoryId == intId).ToList();

            if (AllDoctors.Count > 0)
            {
                foreach (var doctor in AllDoctors )
                {

                    doctorProfile = new DoctorProfileDataContract1();
                    
                    List<DoctorScheduleContract> DoctorSchedule = new List<DoctorScheduleContract>();
                    // The cast to float? makes Average return null instead of throwing when the
                    // doctor has no feedback, and ?? turns that into 0; ratings 4 and 5 give 4.5,
                    // which is sent as "4.5".
                    float Rating = context.FeedBacks.Where(x => x.DoctorId == doctor.ApplicationUserId).Select(a => (float?)a.RatingPoints).Average() ?? 0;
                    // Email stays empty when no user row matches the doctor's ApplicationUserId.
                    var aspNetUser = context.AspNetUsers.Where(a => a.Id == doctor.ApplicationUserId).FirstOrDefault();
                    
                    // Only the first qualification row for the doctor is used; without one,
                    // Education and EducationInstitute are null.
                    var QualificationTypeandInstitute = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == doctor.ApplicationUserId).FirstOrDefault();

                    string emailid = "";
                    float AverageRating = 0;

                    if (aspNetUser != null)
                    {
                        emailid = aspNetUser.Email.ToString();
                    }

                    if (Rating == 0)
                    {
                        AverageRating = Rating;
                    }
                    else
                    {
                        AverageRating = Rating;
                    }

                    // Country and city are matched by name against the doctor's text fields; with
                    // no match, the id sent is null.
                    CountryName country = countries.Where(x => x.CountryName1 == doctor.Country).FirstOrDefault();
                    doctorProfile.CountryId = country?.Id.ToString();

                    CityNames1 city = cities.Where(x => x.Name == doctor.City).FirstOrDefault();
                    doctorProfile.CityId = city?.Cityid.ToString();


                    doctorProfile.ApplicationUserId = doctor.ApplicationUserId;
                    doctorProfile.DoctorSpecialty = doctor.DoctorSpecialty.Description.ToString();
                    doctorProfile.Education = QualificationTypeandInstitute?.Title;
                    doctorProfile.EducationInstitute = QualificationTypeandInstitute?.Institute;
                    doctorProfile.FirstName = doctor.FirstName;
                    doctorProfile.ImgLink = doctor.ImgLink;
                    doctorProfile.LastName = doctor.LastName;
                    doctorProfile.Rate = AverageRating.ToString();
                    doctorProfile.OnlineDoctor = doctor.OnlineDoctor.ToString();
                    doctorProfile.Email = emailid;
                    doctorProfile.Status = doctor.Status;
                    doctorProfile.Experience = doctor.Experience;
                    doctorProfile.Allqualifications = doctor.Allqualifications.ToString();
                    doctorProfile.DetailedInformation = doctor.DetailedInformation;
                    doctorProfile.Dutytime = doctor.DoctorDutyTime.ToString();


                    // This is set on each pass, so any doctor in the result makes the reply
                    // Success with code 0000.
                    response.Message = "Success";
                    response.ResponseCode = "0000";

                    // Rows without a SlotTime are left out here, since every time below is cut
                    // with Remove.
                    List<Doctorbookingschedule> doctorbookingschedule = context.Doctorbookingschedules.Where(x => x.DoctorId == doctor.ApplicationUserId && x.SlotTime != null).ToList();
                    days = "";
                    List<DoctorSlot> Allslottings = context.DoctorSlots.ToList();
                    // A row whose time no DoctorSlot has can't be given a slot id, so it is left out.
                    doctorbookingschedule = doctorbookingschedule.Where(x => Allslottings.Any(t => t.Time == x.SlotTime.Remove(5, 3))).ToList();

                    if (doctorbookingschedule != null)
                    {
                        // Each weekday block below follows the same steps: pick that day's rows,
                        // append each row's slot id and a comma to days, add one
                        // DoctorScheduleContract, then clear days. Ids 3 and 7 give "3,7,", and a
                        // day with no rows still gets an entry with an empty Slots string.
                        List<Doctorbookingschedule> Mondayss = doctorbookingschedule.Where(x => x.WeekDay == "Monday").ToList();

                        foreach (var v in Mondayss)
                        {
                            // Remove(5, 3) drops the three characters after the fifth, so
                            // "09:30:00" becomes "09:30" and is compared with DoctorSlot.Time; a
                            // SlotTime shorter than eight characters makes Remove throw.
                            string time1 = v.SlotTime.Remove(5, 3);

                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            // The filter above kept only rows whose cut time has a matching slot,
                            // so slot is not null here.
                            days = days + slot.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Monday",
                            Slots = days
                        });
                        // Clearing days before each new day keeps one day's ids out of the next
                        // day's string.
                        days = "";
                        //tuesday 
                        List<Doctorbookingschedule> Tuesdayss = doctorbookingschedule.Where(x => x.WeekDay == "Tuesday").ToList();


                        foreach (var o4 in Tuesdayss)
                        {
                            string time1 = o4.SlotTime.Remove(5, 3);
                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + slot.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Tuesday",
                            Slots = days
                        });
                        days = "";


                        //  Wednesday
                        List<Doctorbookingschedule> Wednesdayss = doctorbookingschedule.Where(x => x.WeekDay == "Wednesday").ToList();


                        foreach (var o6 in Wednesdayss)
                        {
                            string time1 = o6.SlotTime.Remove(5, 3);

                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + slot.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Wednesday",
                            Slots = days
                        });
                        days = "";
                        // Thursday

                        List<Doctorbookingschedule> Thursdayss = doctorbookingschedule.Where(x => x.WeekDay == "Thursday").ToList();


                        foreach (var o8 in Thursdayss)
                        {
                            string time1 = o8.SlotTime.Remove(5, 3);

                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + slot.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Thursday",
                            Slots = days
                        });
                        days = "";


                        // Friday

                        List<Doctorbookingschedule> Fridayss = doctorbookingschedule.Where(x => x.WeekDay == "Friday").ToList();


                        foreach (var o10 in Fridayss)
                        {
                            string time1 = o10.SlotTime.Remove(5, 3);

                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + slot.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Friday",
                            Slots = days
                        });
                        days = "";

                        // Saturday

                        List<Doctorbookingschedule> Saturdayss = doctorbookingschedule.Where(x => x.WeekDay == "Saturday").ToList();


                        // Saturday is the last day built; rows whose WeekDay holds any other text,
                        // Sunday included, are read but never sent.
                        foreach (var o12 in Saturdayss)
                        {
                            string time1 = o12.SlotTime.Remove(5, 3);

                            DoctorSlot slot = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + slot.Id.ToString() + ",";
                        }

                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Saturday",
                            Slots = days
                        });
                    }

                    // Attaches the six-entry schedule, Monday first, to this doctor's profile.
                    doctorProfile.DoctorSchedule = DoctorSchedule;
                    response.CategoryDoctorprofiles.Add(doctorProfile);
                }

            }
            else
            {
                // Reached when the category has no qualifying doctors; the reply still uses code
                // 0000, with this message.
                response.Message = "No Schedule Found";
                response.ResponseCode = "0000";

            }

            // The result is nested under the wrapper's CategoryDiseaseDetailsResult property.
            WrapCategoryDetailResult wrapper = new WrapCategoryDetailResult();

            wrapper.CategoryDiseaseDetailsResult = response;
            return wrapper;
        }
        /// <summary>
        /// Stores one question with the patient's disease, allergy and medicine ids turned into
        /// names. Any exception inside the try, whether from bad input or from the save, yields
        /// code 0001 and Failed. Nothing is added unless all three lists resolve.
        /// </summary>
        [Route("SubmitQuestion")]

        [HttpPost]
        public ResponseContract.WrapSubmitQuestionResult SubmitQuestion(RennoVex.Patient.Params.Paramssubmitquestion param)
        {
            // Replaces the shared context field, so the lookups and the save below use a context
            // created for this call.
            context = new mangemen_norvefenContext();
            SubmitQuestionResult response = new SubmitQuestionResult();

            try
            {

            
            string val = param.Disease;
            // The whole DiseaseList table is loaded, and each submitted id is looked up in memory.
            List<DiseaseList> diseases = context.DiseaseLists.ToList();
            // Disease holds ids separated by commas, such as "3,5,"; the empty piece after a
            // trailing comma is skipped below, and a null value throws and ends in Failed.
            string[] submissionsDisease = val.Split(',');

            string diseaseNames = "";

            for (int i = 0; i < submissionsDisease.Length; i++)
            {
                if (submissionsDisease[i] != "")
                {
                    // A non-numeric piece makes int.Parse throw, and an id with no row leaves
                    // disease null so the next line throws; both end in the Failed reply.
                    int id = int.Parse(submissionsDisease[i]);
                    DiseaseList disease = diseases.Where(x => x.Id == id).FirstOrDefault();
                    // Names are joined with a trailing comma, so ids 3 and 5 whose names are A and
                    // B give "A,B,".
                    diseaseNames = diseaseNames + disease.Disease + ",";
                }
            }
            string val1 = param.Allergy;

            List<AllergiesList> allergies = context.AllergiesLists.ToList();
            // Allergy ids are resolved the same way as disease ids, with the same failure cases.
            string[] submissionsAllergy = val1.Split(',');
            string allergyNames = "";

            for (int i = 0; i < submissionsAllergy.Length; i++)
            {
                if (submissionsAllergy[i] != "")
                {
                    int id = int.Parse(submissionsAllergy[i]);
                    AllergiesList allergy = allergies.Where(x => x.Id == id).FirstOrDefault();
                    allergyNames = allergyNames + allergy.Allergy + ",";
                }
            }

            string val2 = param.Medicine;

            List<MedicineName> medicines = context.MedicineNames.ToList();
            // Medicine ids are resolved the same way, taking each name from MedicineName1.
            string[] submissionsMedicine = val2.Split(',');
            string medicineNames = "";

            for (int i = 0; i < submissionsMedicine.Length; i++)
            {
                if (submissionsMedicine[i] != "")
                {
                    int id = int.Parse(submissionsMedicine[i]);
                    MedicineName medicine = medicines.Where(x => x.Id == id).FirstOrDefault();
                    medicineNames = medicineNames + medicine.MedicineName1 + ",";
                }
            }

            PatientQuestion patientQuestion = new PatientQuestion();
            patientQuestion.Question = param.Question;
            patientQuestion.Disease = diseaseNames;
            patientQuestion.Allergy = allergyNames;
            patientQuestion.OnDoseMedicine = medicineNames;
            patientQuestion.TreatmentType = param.TreatmentType;
            patientQuestion.PatientId = param.PatientProfileId;
            patientQuestion.Status = "Active";
            // QuestionDate and AnswerDate both get the local time at submission.
            patientQuestion.QuestionDate = System.DateTime.Now;
            patientQuestion.AnswerDate = System.DateTime.Now;

            context.PatientQuestions.Add(patientQuestion);
            // This is the only write in the action; if it throws, the catch reports Failed and the
            // question is not stored.
            context.SaveChanges();
            response.ResponseCode = "0000";
            response.Message = "Success";

            }
            catch(Exception)
            {
                // Any exception in the try, including parse, lookup and save errors, lands here
                // with code 0001, and the exception itself is dropped.
                response.ResponseCode = "0001";
                response.Message = "Failed";
            }
            WrapSubmitQuestionResult wrapper = new WrapSubmitQuestionResult();
            wrapper.SubmitQuestionResult = response;
            return wrapper;
        }
    }
}
