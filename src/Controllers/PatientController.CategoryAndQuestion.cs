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
        [Route("CategoryDiseaseDetails")]

        [HttpPost]
        public ResponseContract.WrapCategoryDetailResult CategoryDiseaseDetails(RennoVex.Patient.Params.Paramstrending param)
        {
            context = new mangemen_norvefenContext();
            string days = "";

            CategoryDetailResult s = new CategoryDetailResult();

            s.SubCategoryDetails = new List<CategoryDetailsContract>();
            List<CategoryDetailsContract> dll = new List<CategoryDetailsContract>();
            s.CategoryDoctorprofiles = new List<DoctorProfileDataContract1>();
            List<DoctorProfileDataContract1> datas = new List<DoctorProfileDataContract1>();
            List<CategoryDetailsContract> kk = new List<CategoryDetailsContract>();


            int.TryParse(param.Id, out int intId);
            var Trendingexistence = context.TrendingTopics.Where(x => x.CategoryId == intId).ToList();
            DoctorProfileDataContract1 gg;
            List<CountryName> Countryname2;
            List<CityNames1> cityname;
            if (Trendingexistence.Count > 0)
            {
                foreach (var a in Trendingexistence)
                {
                    kk.Add(new CategoryDetailsContract()
                    {
                        Id = a.Id.ToString(),
                        Name = a.TopicName,
                        Diseasedescription = a.Description,
                        DiseasePrevention = a.Prevention,
                        DiseaseSymptoms = a.Symptoms
                    });
                }

                s.SubCategoryDetails = kk;
            }
            else
            {
                s.Message = "InvalidTrendingId";
                s.ResponseCode = "0001";

            }

            gg = new DoctorProfileDataContract1();
            Countryname2 = context.CountryNames.ToList();
            cityname = context.CityNames1s.ToList();

            var AllDoctors = context.DoctorProfiles.Include(d => d.DoctorSpecialty)
                                                               .Include(x => x.Doctorbookingschedules)
                                                               .Where(x => x.Status == "Approved" && (x.ForPortalStatus == "Approved" || x.ForPortalStatus == "TempApproved") && x.DoctorCategoryId == intId).ToList();

            if (AllDoctors.Count > 0)
            {
                foreach (var o in AllDoctors )
                {

                    gg = new DoctorProfileDataContract1();
                    
                    List<DoctorScheduleContract> DoctorSchedule = new List<DoctorScheduleContract>();
                    float Rating = context.FeedBacks.Where(x => x.DoctorId == o.ApplicationUserId).Select(a => (float?)a.RatingPoints).Average() ?? 0;
                    var asaspnetuser = context.AspNetUsers.Where(a => a.Id == o.ApplicationUserId).FirstOrDefault();
                    
                    var QualificationTypeandInstitute = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == o.ApplicationUserId).FirstOrDefault();

                    string emailid = "";
                    float AverageRating = 0;

                    if (asaspnetuser != null)
                    {
                        emailid = asaspnetuser.Email.ToString();
                    }

                    if (Rating == 0)
                    {
                        AverageRating = Rating;
                    }
                    else
                    {
                        AverageRating = Rating;
                    }

                    CountryName rgnnn = Countryname2.Where(x => x.CountryName1 == o.Country).FirstOrDefault();
                    gg.CountryId = rgnnn?.Id.ToString();

                    CityNames1 rgnnnnn = cityname.Where(x => x.Name == o.City).FirstOrDefault();
                    gg.CityId = rgnnnnn?.Cityid.ToString();


                    gg.ApplicationUserId = o.ApplicationUserId;
                    gg.DoctorSpecialty = o.DoctorSpecialty.Description.ToString();
                    gg.Education = QualificationTypeandInstitute?.Title;
                    gg.EducationInstitute = QualificationTypeandInstitute?.Institute;
                    gg.FirstName = o.FirstName;
                    gg.ImgLink = o.ImgLink;
                    gg.LastName = o.LastName;
                    gg.Rate = AverageRating.ToString();
                    gg.OnlineDoctor = o.OnlineDoctor.ToString();
                    gg.Email = emailid;
                    gg.Status = o.Status;
                    gg.Experience = o.Experience;
                    gg.Allqualifications = o.Allqualifications.ToString();
                    gg.DetailedInformation = o.DetailedInformation;
                    gg.Dutytime = o.DoctorDutyTime.ToString();


                    s.Message = "Success";
                    s.ResponseCode = "0000";

                    List<Doctorbookingschedule> doctorbookingschedule = context.Doctorbookingschedules.Where(x => x.DoctorId == o.ApplicationUserId && x.SlotTime != null).ToList();
                    days = "";
                    List<DoctorSlot> Allslottings = context.DoctorSlots.ToList();
                    // A row whose time no DoctorSlot has can't be given a slot id, so it is left out.
                    doctorbookingschedule = doctorbookingschedule.Where(x => Allslottings.Any(t => t.Time == x.SlotTime.Remove(5, 3))).ToList();

                    if (doctorbookingschedule != null)
                    {
                        List<Doctorbookingschedule> Mondayss = doctorbookingschedule.Where(x => x.WeekDay == "Monday").ToList();

                        foreach (var v in Mondayss)
                        {
                            string time1 = v.SlotTime.Remove(5, 3);

                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Monday",
                            Slots = days
                        });
                        days = "";
                        //tuesday 
                        List<Doctorbookingschedule> Tuesdayss = doctorbookingschedule.Where(x => x.WeekDay == "Tuesday").ToList();


                        foreach (var o4 in Tuesdayss)
                        {
                            string time1 = o4.SlotTime.Remove(5, 3);
                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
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

                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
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

                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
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

                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
                        }
                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Friday",
                            Slots = days
                        });
                        days = "";

                        // Saturday

                        List<Doctorbookingschedule> Saturdayss = doctorbookingschedule.Where(x => x.WeekDay == "Saturday").ToList();


                        foreach (var o12 in Saturdayss)
                        {
                            string time1 = o12.SlotTime.Remove(5, 3);

                            DoctorSlot abb = Allslottings.Where(x => x.Time == time1).FirstOrDefault();
                            days = days + abb.Id.ToString() + ",";
                        }

                        DoctorSchedule.Add(new DoctorScheduleContract()
                        {
                            Day = "Saturday",
                            Slots = days
                        });
                    }

                    gg.DoctorSchedule = DoctorSchedule;
                    s.CategoryDoctorprofiles.Add(gg);
                }

            }
            else
            {
                s.Message = "No Schedule Found";
                s.ResponseCode = "0000";

            }

            WrapCategoryDetailResult ff = new WrapCategoryDetailResult();

            ff.CategoryDiseaseDetailsResult = s;
            return ff;
        }
        [Route("SubmitQuestion")]

        [HttpPost]
        public ResponseContract.WrapSubmitQuestionResult SubmitQuestion(RennoVex.Patient.Params.Paramssubmitquestion param)
        {
            context = new mangemen_norvefenContext();
            SubmitQuestionResult s = new SubmitQuestionResult();

            try
            {

            
            string val = param.Disease;
            List<DiseaseList> diseas = context.DiseaseLists.ToList();
            string[] submissionsDisease = val.Split(',');

            string diseasell = "";

            for (int i = 0; i < submissionsDisease.Length; i++)
            {
                if (submissionsDisease[i] != "")
                {
                    int valll = int.Parse(submissionsDisease[i]);
                    DiseaseList diseases = diseas.Where(x => x.Id == valll).FirstOrDefault();
                    diseasell = diseasell + diseases.Disease + ",";
                }
            }
            string val1 = param.Allergy;

            List<AllergiesList> Allergy = context.AllergiesLists.ToList();
            string[] submissionsAllergy = val1.Split(',');
            string Allergyy = "";

            for (int i = 0; i < submissionsAllergy.Length; i++)
            {
                if (submissionsAllergy[i] != "")
                {
                    int valll = int.Parse(submissionsAllergy[i]);
                    AllergiesList Allergyyyy = Allergy.Where(x => x.Id == valll).FirstOrDefault();
                    Allergyy = Allergyy + Allergyyyy.Allergy + ",";
                }
            }

            string val2 = param.Medicine;

            List<MedicineName> Medicine = context.MedicineNames.ToList();
            string[] submissionsMedicine = val2.Split(',');
            string Medicinee = "";

            for (int i = 0; i < submissionsMedicine.Length; i++)
            {
                if (submissionsMedicine[i] != "")
                {
                    int valll = int.Parse(submissionsMedicine[i]);
                    MedicineName Medicinenew = Medicine.Where(x => x.Id == valll).FirstOrDefault();
                    Medicinee = Medicinee + Medicinenew.MedicineName1 + ",";
                }
            }

            PatientQuestion patientQuestion = new PatientQuestion();
            patientQuestion.Question = param.Question;
            patientQuestion.Disease = diseasell;
            patientQuestion.Allergy = Allergyy;
            patientQuestion.OnDoseMedicine = Medicinee;
            patientQuestion.TreatmentType = param.TreatmentType;
            patientQuestion.PatientId = param.PatientProfileId;
            patientQuestion.Status = "Active";
            patientQuestion.QuestionDate = System.DateTime.Now;
            patientQuestion.AnswerDate = System.DateTime.Now;

            context.PatientQuestions.Add(patientQuestion);
            context.SaveChanges();
            s.ResponseCode = "0000";
            s.Message = "Success";

            }
            catch(Exception)
            {
                s.ResponseCode = "0001";
                s.Message = "Failed";
            }
            WrapSubmitQuestionResult ggg = new WrapSubmitQuestionResult();
            ggg.SubmitQuestionResult = s;
            return ggg;
        }
    }
}
