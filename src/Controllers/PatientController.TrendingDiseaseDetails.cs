/*
 * Serves a POST endpoint that takes a trending topic id and returns the topic's description,
 * prevention and symptoms, plus profiles of approved doctors in the topic's linked specialty. The
 * topic is looked up first. Only when it exists are the doctors, countries and cities queried.
 * Each doctor then gets an average feedback rating, a login email and a qualification, and, unless
 * the portal status is TempApproved, a per-weekday string of slot ids. The outcome goes in Message
 * and ResponseCode, and the response is returned inside a WrapTrendingDetailResult.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using RennoVex.Models;
using RennoVex.Patient.Params;

namespace RennoVex.Controllers
{
    public partial class PatientController : ControllerBase
    {
       
        /// <summary>
        /// Control runs in three stages: topic lookup, doctor query, then per-doctor assembly. A
        /// stage that finds nothing sets a failure message and skips the rest, and the response is
        /// wrapped at the end in every case.
        /// </summary>
        [HttpPost]
        [Route("TrendingDiseaseDetails")]
        public ResponseContract.WrapTrendingDetailResult TrendingDiseaseDetails(Paramstrending param)
        {
            // A fresh context is created on every request and stored in the field; Dispose releases
            // it when the request ends.
            context = new mangemen_norvefenContext();
            // The slots buffer is reused for every weekday of every doctor. It is cleared before
            // each doctor and after each weekday, so ids never carry over from one to the next.
            string slots = "";
            ResponseContract.TrendingDetailResult response = new ResponseContract.TrendingDetailResult();
            response.TrendingDoctorprofiles = new List<ResponseContract.DoctorProfileDataContract1>();

            ResponseContract.TrendDiseaseDetailsContract trendDiseaseDetailsContract = new ResponseContract.TrendDiseaseDetailsContract();

            // A non-numeric or null Id leaves id at 0, which matches no topic.
            int.TryParse(param.Id, out int id);

            // FirstOrDefault returns null for id 0 or any id absent from TrendingTopics, which
            // sends control to the InvalidTrendingId branch.
            TrendingTopic trendingDisease = context.TrendingTopics.Where(x => x.Id == id).FirstOrDefault();

            if (trendingDisease != null)
            {
                trendDiseaseDetailsContract.Diseasedescription = trendingDisease.Description;
                trendDiseaseDetailsContract.DiseasePrevention = trendingDisease.Prevention;
                trendDiseaseDetailsContract.DiseaseSymptoms = trendingDisease.Symptoms;

                // The topic details are attached before the doctor query, so they are returned
                // even when no doctor matches.
                response.TrendingDiseaseDetails = trendDiseaseDetailsContract;
                ResponseContract.DoctorProfileDataContract1 doctorProfile = new ResponseContract.DoctorProfileDataContract1();

                // Countries and cities are each loaded once, so the per-doctor name lookups below
                // run in memory rather than as one query per doctor.
                var countries = context.CountryNames.ToList();
                var cities = context.CityNames1s.ToList();
                // A doctor qualifies only when Status is Approved, ForPortalStatus is Approved or
                // TempApproved, and the specialty equals the topic's TrendingDoctorSpecialtyId.
                // DoctorSpecialty is included because its Description is read for every profile.
                List<DoctorProfile> docprofiles = context.DoctorProfiles.Include(d => d.DoctorSpecialty)
                                                                 .Include(x => x.Doctorbookingschedules)
                                                                 .Where(x => x.Status == "Approved" &&
                                                                            (x.ForPortalStatus == "Approved" || x.ForPortalStatus == "TempApproved") &&
                                                                            x.DoctorSpecialtyId == trendingDisease.TrendingDoctorSpecialtyId)
                                                                 .ToList();
                // An empty result takes the else branch, which sets the failure message while
                // TrendingDiseaseDetails stays filled.
                if (docprofiles.Count > 0)
                {
                    foreach (DoctorProfile dp in docprofiles)
                    {
                        // A new contract per doctor keeps each added profile separate. The
                        // instance created before the loop is replaced on the first pass.
                        doctorProfile = new ResponseContract.DoctorProfileDataContract1();
                        List<ResponseContract.DoctorScheduleContract> docschedules = new List<ResponseContract.DoctorScheduleContract>();

                        // A doctor with no feedback gets null from the nullable average, and that
                        // null becomes 0.
                        var avgRating = context.FeedBacks.Where(x => x.DoctorId == dp.ApplicationUserId).Select(a => (float?)a.RatingPoints).Average() ?? 0;
                        // Login and qualification each cost one query per doctor, matched on
                        // ApplicationUserId, and each takes the first row found.
                        var login = context.AspNetUsers.Where(a => a.Id == dp.ApplicationUserId).FirstOrDefault();
                        var qualification = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == dp.ApplicationUserId).FirstOrDefault();

                        string email = "";
                        float doctorRating;
                        // A missing AspNetUsers row leaves email as the empty string.
                        if (login != null)
                        {
                            email = login.Email.ToString();
                        }
                        if (avgRating == 0)
                        {
                            doctorRating = avgRating;
                        }
                        else
                        {
                            doctorRating = avgRating;
                        }
                        // Country and city are matched by exact equality with the name text stored
                        // on the doctor, and the first match's id is sent as text.
                        var country = countries.Where(x => x.CountryName1 == dp.Country).FirstOrDefault();
                        // CountryId stays null when the doctor's Country matches no CountryName1;
                        // the same holds for the city lookup below.
                        doctorProfile.CountryId = country?.Id.ToString();
                        var city = cities.Where(x => x.Name == dp.City).FirstOrDefault();
                        doctorProfile.CityId = city?.Cityid.ToString();
                        doctorProfile.ApplicationUserId = dp.ApplicationUserId;
                        // DoctorSpecialty comes from the Include above. Description is converted
                        // with ToString, so a null specialty or description throws here.
                        doctorProfile.DoctorSpecialty = dp.DoctorSpecialty.Description.ToString();
                        // qualification is null when no DoctorQualificationNews row exists for
                        // this doctor, and then both fields stay null.
                        doctorProfile.Education = qualification?.Title;
                        doctorProfile.EducationInstitute = qualification?.Institute;
                        doctorProfile.FirstName = dp.FirstName;
                        doctorProfile.ImgLink = dp.ImgLink;
                        doctorProfile.LastName = dp.LastName;
                        // Rate is the average as text, so ratings 4 and 5 give 4.5, and a doctor
                        // with no feedback gets 0.
                        doctorProfile.Rate = doctorRating.ToString();
                        doctorProfile.OnlineDoctor = dp.OnlineDoctor.ToString();
                        doctorProfile.Email = email;
                        doctorProfile.Status = dp.Status;
                        doctorProfile.Experience = dp.Experience;
                        doctorProfile.Allqualifications = dp.Allqualifications.ToString();
                        doctorProfile.DetailedInformation = dp.DetailedInformation;
                        doctorProfile.Dutytime = dp.DoctorDutyTime.ToString();
                        // Success and 0000 are set inside the loop, so they are present once at
                        // least one doctor has been processed.
                        response.Message = "Success";
                        response.ResponseCode = "0000";
                        // The list is attached while still empty. Because the profile holds the
                        // same reference, weekday entries added later appear in it, and a
                        // TempApproved doctor keeps it empty.
                        doctorProfile.DoctorSchedule = docschedules;


                        // Only doctors that are not TempApproved get schedules. Both branches add
                        // the profile, so every doctor from the query appears in the response.
                        if (dp.ForPortalStatus != "TempApproved")
                        {
                            // Rows with a null SlotTime are dropped here, before Remove is called
                            // on SlotTime below.
                            var list = context.Doctorbookingschedules
                                .Where(x => x.DoctorId == dp.ApplicationUserId && x.SlotTime != null).ToList();
                            slots = "";
                            // All DoctorSlots are reloaded for each doctor. Matching compares Time
                            // with SlotTime after its last three characters from index 5 are cut.
                            List<DoctorSlot> slot = context.DoctorSlots.ToList();
                            // A row whose time no DoctorSlot has can't be given a slot id, so it
                            // is left out.
                            list = list.Where(x => slot.Any(t => t.Time == x.SlotTime.Remove(5, 3))).ToList();
                            if (list != null)
                            {
                                // Monday
                                List<Doctorbookingschedule> monday = list.Where(x => x.WeekDay == "Monday").ToList();
                                if (monday != null)
                                {
                                    foreach (Doctorbookingschedule result in monday)
                                    {
                                        var time = result.SlotTime;
                                        // Remove(5, 3) cuts the three characters starting at index
                                        // 5, so "09:30:00" becomes "09:30". A SlotTime shorter
                                        // than eight characters throws.
                                        var time1 = time.Remove(5, 3);
                                        // When two DoctorSlots share a Time, the first one's Id is
                                        // used.
                                        DoctorSlot s = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        // Slot ids are joined with a trailing comma, so two slots
                                        // 4 and 7 give "4,7,".
                                        slots += s.Id + ",";
                                    }
                                    // An entry is added for Monday even when it has no rows; then
                                    // Slots is empty.
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Monday", Slots = slots });
                                    // Clearing after each day keeps one day's ids out of the next
                                    // day's Slots.
                                    slots = "";
                                    //Tuesday
                                    List<Doctorbookingschedule> tuesday = list.Where(x => x.WeekDay == "Tuesday").ToList();
                                    foreach (Doctorbookingschedule result in tuesday)
                                    {
                                        var time = result.SlotTime;
                                        var time1 = time.Remove(5, 3);
                                        DoctorSlot slot1 = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        slots += slot1.Id + ",";
                                    }
                                    // As with Monday, a day with no rows still yields an entry
                                    // under its own name.
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Tuesday", Slots = slots });
                                    slots = "";
                                    //Wednesday
                                    List<Doctorbookingschedule> wednesday = list.Where(x => x.WeekDay == "Wednesday").ToList();
                                    foreach (Doctorbookingschedule result in wednesday)
                                    {
                                        var time = result.SlotTime;
                                        var time1 = time.Remove(5, 3);
                                        DoctorSlot slot2 = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        slots += slot2.Id + ",";
                                    }
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Wednesday", Slots = slots });
                                    slots = "";
                                    //Thursday
                                    List<Doctorbookingschedule> thursday = list.Where(x => x.WeekDay == "Thursday").ToList();
                                    foreach (Doctorbookingschedule result in thursday)
                                    {
                                        var time = result.SlotTime;
                                        var time1 = time.Remove(5, 3);
                                        DoctorSlot slot3 = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        slots += slot3.Id + ",";
                                    }
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Thursday", Slots = slots });
                                    slots = "";
                                    //Friday
                                    List<Doctorbookingschedule> friday = list.Where(x => x.WeekDay == "Friday").ToList();
                                    foreach (Doctorbookingschedule result in friday)
                                    {
                                        var time = result.SlotTime;
                                        var time1 = time.Remove(5, 3);
                                        DoctorSlot slot4 = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        slots += slot4.Id + ",";
                                    }
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Friday", Slots = slots });
                                    slots = "";
                                    //Saturday
                                    List<Doctorbookingschedule> saturday = list.Where(x => x.WeekDay == "Saturday").ToList();
                                    foreach (Doctorbookingschedule result in saturday)
                                    {
                                        var time = result.SlotTime;
                                        var time1 = time.Remove(5, 3);
                                        DoctorSlot slot5 = slot.Where(x => x.Time == time1).FirstOrDefault();
                                        slots += slot5.Id + ",";
                                    }
                                    // Entries cover Monday through Saturday in that order. Rows
                                    // with any other WeekDay value, such as Sunday or a name in
                                    // different casing, appear in no entry.
                                    docschedules.Add(new ResponseContract.DoctorScheduleContract { Day = "Saturday", Slots = slots });
                                }
                                
                            }

                            // The profile carries the schedules built above in DoctorSchedule.
                            response.TrendingDoctorprofiles.Add(doctorProfile);
                        }
                        else
                        {
                            // A TempApproved doctor is added with its empty DoctorSchedule list.
                            response.TrendingDoctorprofiles.Add(doctorProfile);
                        }



                    }
                }
                else
                {
                    // Here "No Schedule Found" means no doctor passed the status and specialty
                    // filter, not that schedules were missing.
                    response.Message = "No Schedule Found";
                    response.ResponseCode = "0001";
                }


            }
            else
            {
                // In this branch TrendingDiseaseDetails is never set, while TrendingDoctorprofiles
                // is still the empty list created at the start.
                response.Message = "InvalidTrendingId";
                response.ResponseCode = "0001";
            }

            // The wrapper carries the response under TrendingDiseaseDetailsResult and is returned
            // from every branch.
            var results = new ResponseContract.WrapTrendingDetailResult();
            results.TrendingDiseaseDetailsResult = response;
            return results;

        }

       
    }
}
