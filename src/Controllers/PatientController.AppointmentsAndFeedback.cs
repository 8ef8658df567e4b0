/*
 * Patient-facing POST endpoints book an appointment slot, store two kinds of feedback and list a
 * patient's appointments. Each action puts a new database context into the shared context field
 * and returns a wrapper whose Message and ResponseCode report the outcome, "0000" for success and
 * "0001" for failure. Booking looks for an occupancy row for the doctor, schedule slot and
 * calendar day. If there is none, it writes an occupancy row and a booking row, sends an SMS, and
 * sends Android pushes only when the SMS reply reports delivery. Listing first marks past active
 * bookings "Missed", then builds one entry per non-deleted booking with doctor details and average
 * rating.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using static RennoVex.ResponseContract;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RennoVex.Models;
using RennoVex.Patient.Params;

namespace RennoVex.Controllers
{
    public partial class PatientController : ControllerBase
    {
        /// <summary>
        /// The slot is found from the weekday of AppointmentDate plus SlotTime, matched against the
        /// doctor's weekly schedule. The slot counts as taken when an occupancy row already exists
        /// for that schedule id on the same calendar day.
        /// </summary>
        [HttpPost]
        [Route("BookAppointmentNew")]
        public WrapAppointmentNewResult BookAppointmentNew(ParamsAppointmentnew param)
        {
            // The current UTC time is converted to this Windows zone id and stored as the booking
            // timestamp. The lookup runs before the try block, so a host without this id throws
            // out of the action instead of returning a 0001 response.
            String Timezone_id = "Pakistan Standard Time";
            TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(Timezone_id);
            DateTime localDatetTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, destinationTimeZone);
            context = new RennoVex.Models.mangemen_norvefenContext();
            AppointmentResult Appointments = new AppointmentResult();
            // AppointmentDate is parsed with the invariant culture, which puts month before day in
            // slash-separated input. The parsing here and on the following lines happens outside
            // the try, so malformed input throws rather than returning "0001".
            DateTime date = Convert.ToDateTime(param.AppointmentDate, CultureInfo.InvariantCulture);
            int slotno;
            Models.DoctorSlot singleslot;
            DateTime myDateTime = DateTime.Parse(param.AppointmentDate, CultureInfo.InvariantCulture);
            // DayOfWeek.ToString gives the English day name, such as "Monday", which is compared
            // with the schedule's WeekDay.
            string day = myDateTime.DayOfWeek.ToString();
            String doctorid = param.DoctorId;
            slotno = int.Parse(param.SlotId);
            String slottime = param.SlotTime;
            // Inserting ":00" after the first five characters turns "09:30" into "09:30:00", the
            // form compared with the schedule's SlotTime. The DoctorSlots lookup below uses the
            // input unchanged. Input shorter than five characters throws here.
            string time = slottime.Insert(5, ":00");
            // Only the time is matched, so the first slot row with that time is used whatever the
            // doctor. Its Time becomes the booking's BookingSlot. If none matches, reading Time
            // inside the try fails and the catch returns "Slot Not Found".
            singleslot = context.DoctorSlots.Where(x => x.Time == slottime).FirstOrDefault();
            // A null schedule makes doctorschedule.Id fail in the next query, which is inside the
            // try and so ends as "Slot Not Found".
            Models.Doctorbookingschedule doctorschedule = context.Doctorbookingschedules.Where(x => x.DoctorId == param.DoctorId && x.WeekDay == day && x.SlotTime == time).FirstOrDefault();
            // Set only after SaveChanges, so the catch can tell whether the rows were already
            // stored.
            bool booked = false;
            try
            {
                // Only year, month and day are compared, so any existing occupancy row on that day
                // for this schedule slot blocks the booking, whatever its time of day.
                Models.Doctorbookingnews singlebooking = context.Doctorbookingnews.Where(x => x.DoctorId == doctorid && x.Bookingdate.Year == date.Year && x.Bookingdate.Month == date.Month && x.Bookingdate.Day == date.Day && x.SlotId == doctorschedule.Id).FirstOrDefault();

                if (singlebooking == null)
                {
                    // Bookings always start "Active" and "Digital". Appointmentupdatedate holds
                    // the date as text in the server culture, and listings later split it at the
                    // first space.
                    PatientBooking booking = new PatientBooking();
                    booking.AppointmentType = param.AppointmentType;
                    booking.PatientId = param.PatientId;
                    booking.DoctorId = param.DoctorId;
                    booking.BookingSlot = singleslot.Time;
                    booking.AppointmentDate = date;
                    booking.BookingDate = localDatetTime;
                    booking.Status = "Active";
                    booking.Appointmentmedium = "Digital";
                    booking.Appointmentupdatedate = date.ToString();
                    // The occupancy row is what the lookup above finds for later requests for the
                    // same doctor, slot and day.
                    Models.Doctorbookingnews bookedinfo = new Models.Doctorbookingnews();
                    bookedinfo.DoctorId = param.DoctorId;
                    bookedinfo.SlotId = doctorschedule.Id;
                    bookedinfo.Bookingdate = date;
                    context.Doctorbookingnews.Add(bookedinfo);
                    context.PatientBookings.Add(booking);
                    // One SaveChanges stores both new rows together, so the booking and its
                    // occupancy row are saved in the same call.
                    context.SaveChanges();
                    booked = true;
                    // The patient's booking with the highest Id is read back as the one just
                    // saved. The response, SMS texts and pushes all take their values from it.
                    List<PatientBooking> bookings = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                    PatientBooking patient_app = bookings.LastOrDefault();
                    var a = patient_app.AppointmentDate.ToString();
                    // Splitting at the first space keeps the date part of the culture-formatted
                    // text, so "<date> 12:00:00 AM" becomes "<date>".
                    string date1 = a.Split(' ')[0].ToString();
                    Appointments.AppointmentDate = date1;
                    Appointments.AppointmentTime = patient_app.BookingSlot;
                    Appointments.AppointmentType = patient_app.AppointmentType;

                    // The booking timestamp is cut to midnight before the same split, so only its
                    // date reaches the client.
                    var n = (patient_app.BookingDate).Date.ToString();
                    string date2 = n.Split(' ')[0].ToString();
                    Appointments.BookingDate = date2;


                    // The doctor's profile is found by ApplicationUserId. A failure from here on
                    // happens after the save and is still reported as success by the catch.
                    Models.DoctorProfile doctor1 = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();

                    Appointments.DoctorName = doctor1.FirstName + " " + doctor1.LastName;
                    Appointments.AppointmentMedium = patient_app.Appointmentmedium;

                    Models.PatientProfile profilefetch = context.PatientProfiles.Where(x => x.ApplicationUserId == param.PatientId).FirstOrDefault();
                    // Success is set before the SMS and pushes, so their outcome does not change
                    // the response.
                    Appointments.Message = "Success";
                    Appointments.ResponseCode = "0000";

                    ClassMessageSendAllNetwork sms = new ClassMessageSendAllNetwork();
                    // Only the patient text goes out by SMS. The doctor text is used only as the
                    // doctor's push message.
                    String message = "Your Appointment has been booked for " + date1 + " at " + patient_app.BookingSlot + " with " + Appointments.DoctorName + ".Thankyou For using Norvefen App.";
                    String doctorMessage = "New Appointment has been booked for " + date1 + " at " + patient_app.BookingSlot + " with " + profilefetch.FirstName + " " + profilefetch.LastName + ".Please Dont Miss it.";
                    String smsReply = sms.SendMessage(message, profilefetch.MobileNumber);

                    // Both pushes depend on this phrase appearing in the SMS reply. Any other
                    // reply skips them but still returns success.
                    if (smsReply.Contains("Message Sent to Telecom."))
                    {
                        Models.DoctorSpecialty specialty = context.DoctorSpecialties.Where(x => x.Id == doctor1.DoctorSpecialtyId).FirstOrDefault();
                        Models.DoctorQualificationNews qualification = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == doctor1.ApplicationUserId).FirstOrDefault();
                        Models.AspNetUser doctoremail = context.AspNetUsers.Where(x => x.Id == doctor1.ApplicationUserId).FirstOrDefault();
                        Models.AspNetUser patientemail = context.AspNetUsers.Where(x => x.Id == profilefetch.ApplicationUserId).FirstOrDefault();
                        // Casting to float? makes Average return null instead of throwing when the
                        // doctor has no feedback, and ?? turns that into 0. Ratings 4 and 5 give
                        // 4.5.
                        float avg = context.FeedBacks.Where(x => x.DoctorId == doctor1.ApplicationUserId).Average(a => (float?)a.RatingPoints) ?? 0;

                        Notification push = new Notification();

                        // The active token with the highest Id for the patient is used. A missing
                        // token or one whose Os is not "Android" gets no push.
                        Models.DeviceToken token = context.DeviceTokens.Where(x => x.PatientId == profilefetch.ApplicationUserId && x.Status == "Active").OrderByDescending(x => x.Id).FirstOrDefault();
                        if (token != null && token.Os == "Android")
                        {
                            // The payload carries the same fields as a CustomerAppointment list
                            // entry, so the app receives the new booking in the same form.
                            NotificationAndroidBookingAppointment nn = new NotificationAndroidBookingAppointment();
                            nn.to = token.DeviceTokenColumn;
                            nn.data = new notifyBookingAppointment();
                            nn.data.bodyAppointment = new AppointmentListdataResult();
                            nn.data.bodyAppointment.AppointmentId = patient_app.Id.ToString();
                            nn.data.bodyAppointment.AppointmentType = patient_app.AppointmentType;
                            nn.data.bodyAppointment.AppointmentMedium = patient_app.Appointmentmedium;
                            nn.data.bodyAppointment.AppointmentTime = patient_app.BookingSlot;
                            nn.data.bodyAppointment.UpdatedAppointmentDate = patient_app.Appointmentupdatedate;
                            nn.data.bodyAppointment.AppointmentDate = date1;
                            nn.data.bodyAppointment.BookingDate = date2;
                            nn.data.bodyAppointment.Status = patient_app.Status;
                            nn.data.bodyAppointment.DoctorName = doctor1.FirstName + " " + doctor1.LastName;
                            nn.data.bodyAppointment.DoctorImage = doctor1.ImgLink;
                            nn.data.bodyAppointment.DoctorExperience = doctor1.Experience;
                            // Only the qualification lookup is null-guarded here. A missing
                            // specialty or user row fails inside the try after the booking is
                            // saved.
                            nn.data.bodyAppointment.DoctorInstitute = qualification?.Institute;
                            nn.data.bodyAppointment.DoctorEducation = doctor1.Allqualifications;
                            nn.data.bodyAppointment.DoctorSpeciality = specialty.Description;
                            nn.data.bodyAppointment.DoctorEmail = doctoremail.Email;
                            nn.data.bodyAppointment.DoctorId = doctor1.ApplicationUserId;
                            nn.data.bodyAppointment.DoctorRating = avg.ToString();
                            nn.data.bodyAppointment.DoctorStatus = doctor1.OnlineDoctor.ToString();
                            nn.data.message = message;
                            nn.data.title = "Booking Reserved";
                            // Both pushes take their id from the static Notification.id.
                            nn.data.id = Notification.id;
                            push.PushMessageToAndroidAppointment(nn);
                        }


                        // The doctor push follows the same rule: the latest active token, and only
                        // when its Os is "Android".
                        Models.DoctorDeviceToken doctorToken = context.DoctorDeviceTokens.Where(x => x.DoctorId == doctor1.ApplicationUserId && x.Status == "Active").OrderByDescending(x => x.Id).FirstOrDefault();
                        if (doctorToken != null && doctorToken.Os == "Android")
                        {
                            NotifiactionAndroidBookingAppointmentDoctor nn = new NotifiactionAndroidBookingAppointmentDoctor();
                            nn.to = doctorToken.DeviceTokenColumn;
                            nn.data = new notifyBookingAppointmentDoctor();
                            nn.data.bodyAppointment = new DoctorAppointmentListdataResult();
                            nn.data.bodyAppointment.AppointmentId = patient_app.Id.ToString();
                            nn.data.bodyAppointment.AppointmentType = patient_app.AppointmentType;
                            nn.data.bodyAppointment.AppointmentMedium = patient_app.Appointmentmedium;
                            nn.data.bodyAppointment.AppointmentTime = patient_app.BookingSlot;
                            nn.data.bodyAppointment.UpdatedAppointmentDate = patient_app.Appointmentupdatedate;
                            nn.data.bodyAppointment.AppointmentDate = date1;
                            nn.data.bodyAppointment.BookingDate = date2;
                            nn.data.bodyAppointment.Status = patient_app.Status;
                            nn.data.bodyAppointment.DoctorName = doctor1.FirstName + " " + doctor1.LastName;
                            nn.data.bodyAppointment.PatientName = profilefetch.FirstName + " " + profilefetch.LastName;
                            // The PatientId field is filled with the patient's email address, not
                            // the user id.
                            nn.data.bodyAppointment.PatientId = patientemail.Email;
                            nn.data.message = doctorMessage;
                            nn.data.title = "New Appointment";
                            nn.data.id = Notification.id;
                            push.PushMessageToAndroidAppointmentDoctor(nn);
                        }
                    }
                }
                else
                {
                    // This branch is reached only when an occupancy row already exists for the day
                    // and slot.
                    Appointments.Message = "Slot Already Booked or Invalid Date";
                    Appointments.ResponseCode = "0001";
                }
                WrapAppointmentNewResult wr = new WrapAppointmentNewResult();
                wr.BookAppointmentNewResult = Appointments;
                return wr;
            }
            catch (Exception e)
            {
                // A failure after SaveChanges leaves the booking stored, so it is reported as made.
                Appointments.Message = booked ? "Success" : "Slot Not Found";
                Appointments.ResponseCode = booked ? "0000" : "0001";
                WrapAppointmentNewResult wr = new WrapAppointmentNewResult();
                wr.BookAppointmentNewResult = Appointments;
                return wr;
            }
        }
        /// <summary>
        /// Stores an app feedback entry: the customer id, text and a numeric rating, stamped with
        /// the server's local time.
        /// </summary>
        [HttpPost]
        [Route("NorvefenSdkFeedback")]
        public WrapNorvefenSdkFeedback NorvefenSdkFeedback(ParamsFeedback param)
        {
            context = new Models.mangemen_norvefenContext();
            SimpleResult wresult = new SimpleResult();
            Models.NorvefenSdkfeedback sdkfeedback = new Models.NorvefenSdkfeedback();
            try
            {
                sdkfeedback.PatientProfileId = param.CustomerId;
                sdkfeedback.Feedback = param.feeback;
                // float.Parse uses the server culture, so a null or non-numeric rating throws
                // inside the try and the action answers "Failed".
                sdkfeedback.Rating = float.Parse(param.rating);
                sdkfeedback.Dateoffeedback = DateTime.Now;
                context.NorvefenSdkfeedbacks.Add(sdkfeedback);
                context.SaveChanges();

                wresult.Message = "Success";
                wresult.ResponseCode = "0000";
            }
            catch (Exception e)
            {
                wresult.Message = "Failed";
                wresult.ResponseCode = "0001";
            }
            WrapNorvefenSdkFeedback wr = new WrapNorvefenSdkFeedback();
            wr.NorvefenSdkFeedbackResult = wresult;
            return wr;
        }
        /// <summary>
        /// Stores a rating for one doctor. The booking push and the appointment list average these
        /// FeedBacks rows into DoctorRating.
        /// </summary>
        [HttpPost]
        [Route("DoctorFeedback")]
        public WrapDoctorFeedback DoctorFeedback(ParamsFeedbackDoctor param)
        {
            context = new Models.mangemen_norvefenContext();
            SimpleResult wresult = new SimpleResult();
            Models.FeedBack feedback = new Models.FeedBack();
            try
            {
                feedback.PatientId = param.CustomerId;
                feedback.FeedbackText = param.Feeback;
                // A rating that cannot be parsed throws before anything is added, so nothing is
                // saved and "Failed" is returned.
                feedback.RatingPoints = float.Parse(param.Rating);
                feedback.DoctorId = param.DoctorId;
                context.FeedBacks.Add(feedback);
                context.SaveChanges();

                wresult.Message = "Success";
                wresult.ResponseCode = "0000";
            }
            catch (Exception e)
            {
                wresult.Message = "Failed";
                wresult.ResponseCode = "0001";
            }
            WrapDoctorFeedback wr = new WrapDoctorFeedback();
            wr.DoctorFeedbackResult = wresult;
            return wr;
        }
        /// <summary>
        /// Works in two passes. First it marks the patient's overdue active bookings as "Missed",
        /// then it reads the bookings again so the list shows the updated statuses.
        /// </summary>
        [HttpPost]
        [Route("CustomerAppointment")]
        public WrapCustomerAppointment CustomerAppointment(ParamsCustomer param)
        {
            context = new Models.mangemen_norvefenContext();
            AppointmentListResult Appointments = new AppointmentListResult();
            Appointments.AppointmentList = new List<AppointmentListdataResult>();

            List<PatientBooking> appcheck = context.PatientBookings.Where(x => x.PatientId == param.CustomerId && x.Status == "Active").ToList();
            if (appcheck.Count > 0)
            {
                foreach (PatientBooking checkbooking in appcheck)
                {
                    // The day comparison uses server-local time. The same-day check below uses the
                    // converted zone time instead.
                    DateTime systemdate = DateTime.Now;
                    DateTime appdate = checkbooking.AppointmentDate;
                   // When the years match, the dates are compared. An appointment in an earlier
                   // year is marked "Missed" in the branch below, and one in a later year is left
                   // as it is.
                   if(systemdate.Year == appdate.Year)
                    {
                         // Compare returns a positive value when today is after the appointment
                         // day and 0 on the same day.
                         int a =  DateTime.Compare(systemdate.Date, appdate.Date);

                    if (a == 0)
                    {
                        //takingoldslottime
                        String Timezone_id = "Pakistan Standard Time";
                        TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(Timezone_id);
                        DateTime localDatetTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, destinationTimeZone);
                        // The slot text is parsed as a time of day, and 15 minutes of grace are
                        // added. A "10:00" slot counts as missed once the zone-local time passes
                        // 10:15.
                        DateTime old = Convert.ToDateTime(checkbooking.BookingSlot);
                        old = old.AddMinutes(15);
                        if (localDatetTime.TimeOfDay > old.TimeOfDay)
                        {
                            //SlotisMissed
                            PatientBooking booking = context.PatientBookings.Where(x => x.Id == checkbooking.Id).FirstOrDefault();
                            booking.Status = "Missed";
                            context.SaveChanges();
                        }
                    }

                    else if (a > 0)
                    {
                        // An appointment on an earlier day of this year is marked "Missed" with no
                        // grace period.
                        PatientBooking booking = context.PatientBookings.Where(x => x.Id == checkbooking.Id).FirstOrDefault();
                        booking.Status = "Missed";
                        context.SaveChanges();
                    }
                    }
                   else if(systemdate.Year > appdate.Year)
                    {
                        PatientBooking booking = context.PatientBookings.Where(x => x.Id == checkbooking.Id).FirstOrDefault();
                        booking.Status = "Missed";
                        context.SaveChanges();
                    }
                }
            }
            // Read after the marking pass, with deleted bookings left out and the latest
            // appointment date first.
            List<PatientBooking> patient_app = context.PatientBookings.Where(x => x.PatientId == param.CustomerId && x.Status != "Deleted").OrderByDescending(x=>x.AppointmentDate).ToList();
            if (patient_app.Count > 0)
            {
                foreach (PatientBooking append in patient_app)
                {
                    string appdate = "";
                    // An empty string is sent when no update date is stored. Otherwise only the
                    // part before the first space is kept.
                    if (append.Appointmentupdatedate != null)
                    {
                        var extra = append.Appointmentupdatedate.ToString();
                      appdate = extra.Split(' ')[0].ToString();
                    }
                    
                    var a = append.AppointmentDate.ToString();
                    string date1 = a.Split(' ')[0].ToString();
                    var n = (append.BookingDate).Date.ToString();
                    string date2 = n.Split(' ')[0].ToString();

                    // Each booking costs five more queries for the doctor's profile, specialty,
                    // qualification, user row and rating.
                    DoctorProfile doctor1 = context.DoctorProfiles.Where(x => x.ApplicationUserId == append.DoctorId).FirstOrDefault();
                    Models.DoctorSpecialty specialty = context.DoctorSpecialties.Where(x => x.Id == doctor1.DoctorSpecialtyId).FirstOrDefault();
                    Models.DoctorQualificationNews qualification = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == doctor1.ApplicationUserId).FirstOrDefault();
                    Models.AspNetUser doctoremail = context.AspNetUsers.Where(x => x.Id == doctor1.ApplicationUserId).FirstOrDefault();
                    // The rating is averaged the same way as in booking: an average of 0 when the
                    // doctor has no feedback rows.
                    float avg = context.FeedBacks.Where(x => x.DoctorId == doctor1.ApplicationUserId).Average(a => (float?)a.RatingPoints) ?? 0;


                    Appointments.AppointmentList.Add(new AppointmentListdataResult()
                    {
                        AppointmentId = append.Id.ToString(),
                        AppointmentType = append.AppointmentType,
                        AppointmentMedium = append.Appointmentmedium,
                        AppointmentTime = append.BookingSlot,
                        UpdatedAppointmentDate = appdate,
                        AppointmentDate = date1,
                        BookingDate = date2,
                        Status = append.Status,
                        DoctorName = doctor1.FirstName + " " + doctor1.LastName,
                        DoctorImage = doctor1.ImgLink,
                        DoctorExperience = doctor1.Experience,
                        DoctorInstitute = qualification?.Institute,
                        DoctorEducation = doctor1.Allqualifications,
                        DoctorSpeciality = specialty.Description,
                        DoctorEmail = doctoremail.Email,
                        DoctorId = doctor1.ApplicationUserId,
                        DoctorRating = avg.ToString(),
                        DoctorStatus = doctor1.OnlineDoctor.ToString()
                    });
                    // Written on every pass with the same values, so any non-empty list reports
                    // success.
                    Appointments.Message = "Success";
                    Appointments.ResponseCode = "0000";
                }
            }
            else
            {
                // Reached only when the patient has no bookings other than deleted ones.
                Appointments.Message = "No Appointments Found";
                Appointments.ResponseCode = "0001";
            }
            WrapCustomerAppointment wr = new WrapCustomerAppointment();
            wr.CustomerAppointmentResult = Appointments;
            return wr;
        }
    }
}
