/*
 * Serves a POST endpoint that, given a trending-topic id, returns the topic's detail entries and
 * the approved doctors of the topic's specialty. Each doctor comes with a rating, contact data,
 * location ids and a weekly slot schedule. All queries run through a fresh context stored in the
 * controller's shared context field. Countries, cities and slots are matched in memory, while
 * feedback, user, qualification and schedule rows are queried once per doctor. Everything builds
 * up in one TrendingDetailListResult, whose Message and ResponseCode report success, no matching
 * doctors or an unknown topic, and which is returned inside a wrapper.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Mvc;
using System.Net.Mail;
using Newtonsoft.Json.Linq;
using static RennoVex.ResponseContract;
using System.Net.Sockets;
using System.Security.Cryptography;
using RennoVex.Models;
using RennoVex.Patient.Params;
using Microsoft.EntityFrameworkCore;

namespace RennoVex.Controllers
{
	public partial class PatientController : ControllerBase
	{
        [HttpPost]
        [Route("TrendingDiseaseDetailsNew")]
        public WrapTrendingDetailListResult TrendingDiseaseDetailsNew(Paramstrending param)
        {
            // Assigns a new context to the controller's shared field; every query below in this
            // method reads through it.
            context = new mangemen_norvefenContext();
            // Collects the comma-terminated slot ids of one weekday at a time and is emptied
            // before each doctor's schedule is built.
            string Slot = "";

            // Both lists start empty, so the response carries them, empty, even on the error
            // paths.
            TrendingDetailListResult trendingResult = new TrendingDetailListResult();
            trendingResult.TrendDiseaseDetailsList = new List<TrendDiseaseDetail>();
            trendingResult.TrendingDoctorprofiles = new List<DoctorProfileDataContract1>();

            // param.Id must be a decimal integer string. Null or non-numeric input leaves ID at 0,
            // which matches no topic.
            int.TryParse(param.Id, out int ID);

            
            var trendingTopic = context.TrendingTopics
                .Where(x => x.Id == ID)
                .FirstOrDefault();
            // Detail rows are read before the topic is checked, but they reach the response only
            // when the topic exists.
            List<TrendingTopicDetail> trenddiseasedetail = context.TrendingTopicDetails.Where(x => x.TrendingTopicId == ID).ToList();
            if (trendingTopic != null)
            {
                if (trenddiseasedetail.Count > 0)
                {
                    foreach (var td in trenddiseasedetail)
                    {
                        // Only Title and Description are copied, in the order the query returned
                        // the rows.
                        trendingResult.TrendDiseaseDetailsList.Add(
                                                   new TrendDiseaseDetail()
                                                   {
                                                       Title = td.Title,
                                                       Description = td.Description

                                                   }
                                                   );
                    }
                }
                var doctorprofile = new DoctorProfileDataContract1();


                // All countries and cities are loaded once here and searched in memory for every
                // doctor, so the doctor loop needs no country or city queries.
                List<CountryName> countrylist = context.CountryNames.ToList();
                List<CityNames1> citylist = context.CityNames1s.ToList();


                // A doctor is kept only when Status is Approved, ForPortalStatus is Approved or
                // TempApproved, and the specialty equals the topic's. Include loads
                // DoctorSpecialty, whose Description is read for every profile below.
                var doctors = context.DoctorProfiles
                                 .Include(d => d.DoctorSpecialty)
                                 .Include(x => x.Doctorbookingschedules)
                                 .Where(x => x.Status == "Approved" && (x.ForPortalStatus == "Approved" || x.ForPortalStatus == "TempApproved" )  && x.DoctorSpecialtyId == trendingTopic.TrendingDoctorSpecialtyId).ToList();
                if (doctors.Count > 0)
                {
                    foreach (DoctorProfile Doctor in doctors)
                    {

                        doctorprofile = new DoctorProfileDataContract1();
                        List<DoctorScheduleContract> doctorSchedule = new List<DoctorScheduleContract>();
                        // Averages the doctor's feedback ratings. With no feedback the nullable
                        // average is null and Rate becomes 0. Ratings 4 and 5 give 4.5, which
                        // later becomes the string "4.5".
                        float Rate = context.FeedBacks.Where(x => x.DoctorId == Doctor.ApplicationUserId).Average(a => (float?)a.RatingPoints) ?? 0;
                        var UserDetail = context.AspNetUsers.Where(a => a.Id == Doctor.ApplicationUserId).FirstOrDefault();

                        // The first qualification row for the doctor supplies both Education and
                        // EducationInstitute; both stay null when there is none.
                        var QualificationDetail = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == Doctor.ApplicationUserId).FirstOrDefault();

                        string Email = "";
                        float AvgRate = 0;

                        if (UserDetail != null)
                        {
                            // Email stays an empty string when no user row has the doctor's id.
                            Email = UserDetail.Email.ToString();

                        }

                        if (Rate == 0)
                        {
                            AvgRate = Rate;
                        }
                        else
                        {
                            AvgRate = Rate;
                        }



                        var country = countrylist.Where(x => x.CountryName1 == Doctor.Country).FirstOrDefault();
                        // Country and city ids are found by exact name match against the doctor's
                        // Country and City text; without a match they stay null.
                        doctorprofile.CountryId = country?.Id.ToString();
                        var city = citylist.Where(x => x.Name == Doctor.City).FirstOrDefault();
                        doctorprofile.CityId = city?.Cityid.ToString();

                        doctorprofile.ApplicationUserId = Doctor.ApplicationUserId;
                        // This depends on the Include in the doctor query; without it
                        // DoctorSpecialty would not be loaded here.
                        doctorprofile.DoctorSpecialty = Doctor.DoctorSpecialty.Description.ToString();
                        doctorprofile.Education = QualificationDetail?.Title;
                        doctorprofile.EducationInstitute = QualificationDetail?.Institute;
                        doctorprofile.FirstName = Doctor.FirstName;
                        doctorprofile.ImgLink = Doctor.ImgLink;
                        doctorprofile.LastName = Doctor.LastName;
                        doctorprofile.Rate = AvgRate.ToString();
                        doctorprofile.OnlineDoctor = Doctor.OnlineDoctor.ToString();
                        doctorprofile.Email = Email;
                        doctorprofile.Status = Doctor.Status;
                        
                        doctorprofile.Experience = Doctor.Experience;
                        doctorprofile.Allqualifications = Doctor.Allqualifications.ToString();
                        
                        
                        doctorprofile.DetailedInformation = Doctor.DetailedInformation;
                        doctorprofile.Dutytime = Doctor.DoctorDutyTime.ToString();
                        // Success and 0000 are set inside the doctor loop, so they appear only
                        // when at least one doctor matched; topic details alone never set them.
                        trendingResult.Message = "Success";
                        trendingResult.ResponseCode = "0000";
                        // The list is attached before it is filled. The profile holds the same
                        // list reference, so the days added below still appear in it. TempApproved
                        // doctors are left with it empty.
                        doctorprofile.DoctorSchedule = doctorSchedule;
                        // Only doctors whose portal status is Approved get a weekly schedule;
                        // TempApproved doctors skip this block.
                        if (Doctor.ForPortalStatus != "TempApproved")
                        {


                            // Rows with a null SlotTime are excluded here, so the Remove calls
                            // below always get a string.
                            List<Doctorbookingschedule> schedulelist = context.Doctorbookingschedules.Where(x => x.DoctorId == Doctor.ApplicationUserId && x.SlotTime != null).ToList();
                            Slot = "";
                            // Remove(5, 3) drops the three characters after the first five, so
                            // "09:30:00" becomes "09:30" before it is compared with
                            // DoctorSlot.Time. A SlotTime shorter than eight characters makes
                            // Remove throw. All DoctorSlots are loaded again for each Approved
                            // doctor.
                            List<DoctorSlot> slotlist = context.DoctorSlots.ToList();
                            // A row whose time no DoctorSlot has can't be given a slot id, so it
                            // is left out.
                            schedulelist = schedulelist.Where(x => slotlist.Any(t => t.Time == x.SlotTime.Remove(5, 3))).ToList();

                            if (schedulelist != null)
                            {

                                // Each weekday is collected in a fixed order from Monday to
                                // Saturday, each entry under its own day's name. Slot is cleared
                                // after each day so that a day's entry holds only that day's ids.
                                List<Doctorbookingschedule> Monday = schedulelist.Where(x => x.WeekDay == "Monday").ToList();
                                foreach (Doctorbookingschedule schedule in Monday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    // Appends each slot id followed by a comma. Rows for slots 3
                                    // and 7 give "3,7,", and a day with no rows gives an empty
                                    // string. The filter above ensures a matching slot exists, and
                                    // a duplicated row repeats its id.
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Monday", Slots = Slot });
                                Slot = "";
                                List<Doctorbookingschedule> Tuesday = schedulelist.Where(x => x.WeekDay == "Tuesday").ToList();
                                foreach (Doctorbookingschedule schedule in Tuesday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Tuesday", Slots = Slot });
                                Slot = "";
                                List<Doctorbookingschedule> Wednesday = schedulelist.Where(x => x.WeekDay == "Wednesday").ToList();
                                foreach (Doctorbookingschedule schedule in Wednesday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Wednesday", Slots = Slot });
                                Slot = "";
                                List<Doctorbookingschedule> Thursday = schedulelist.Where(x => x.WeekDay == "Thursday").ToList();
                                foreach (Doctorbookingschedule schedule in Thursday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Thursday", Slots = Slot });
                                Slot = "";
                                List<Doctorbookingschedule> Friday = schedulelist.Where(x => x.WeekDay == "Friday").ToList();
                                foreach (Doctorbookingschedule schedule in Friday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Friday", Slots = Slot });
                                Slot = "";
                                List<Doctorbookingschedule> Saturday = schedulelist.Where(x => x.WeekDay == "Saturday").ToList();
                                foreach (Doctorbookingschedule schedule in Saturday)
                                {
                                    string newtime = schedule.SlotTime.Remove(5, 3);
                                    DoctorSlot slot = slotlist.Where(x => x.Time == newtime).FirstOrDefault();
                                    Slot = Slot + slot.Id.ToString() + ",";
                                }

                                // Sunday is never collected, so an Approved doctor always gets
                                // exactly six day entries. Rows whose WeekDay text matches none of
                                // the six names are dropped.
                                doctorSchedule.Add(new DoctorScheduleContract() { Day = "Saturday", Slots = Slot });

                            }
                            // The profile is added here after its schedule has been filled.
                            trendingResult.TrendingDoctorprofiles.Add(doctorprofile);
                        }

                        else
                        {
                            // A TempApproved doctor is added with the empty schedule list.
                            trendingResult.TrendingDoctorprofiles.Add(doctorprofile);
                        }

                    }




                }
                else
                {
                    // Reached when the topic exists but no doctor passes the filter; the topic's
                    // detail entries are still returned.
                    trendingResult.Message = "No Schedule Found";
                    trendingResult.ResponseCode = "0001";
                }
            }
            else

            {
                // Also reached for a null or non-numeric id, because it parses to 0.
                trendingResult.Message = "InvalidTrendingId";
                trendingResult.ResponseCode = "0001";
            }

            // The result is returned inside a wrapper whose TrendingDiseaseDetailsNewResult
            // property holds it.
            var Result = new WrapTrendingDetailListResult();

            Result.TrendingDiseaseDetailsNewResult = trendingResult;

            return Result;

        }
    }
}
