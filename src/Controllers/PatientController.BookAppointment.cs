/*
 * Books a patient into a doctor's time slot for a given day and returns the booking details
 * wrapped for the caller. The day must already have a booking row for the doctor with five slot
 * columns, and the requested slot's time must not already be in any of them. The slot Id is
 * matched against the doctor's weekday schedule, and its position there (one to five) picks the
 * day column that receives the slot's time. Both that column and a new patient booking are saved
 * together, then read back to fill the response. Every failure path returns ResponseCode "0001"
 * and success returns "0000".
 */
using Microsoft.AspNetCore.Mvc;
using RennoVex.Models;
using RennoVex.Patient.Params;
using static RennoVex.ResponseContract;
using System;
using System.Linq;
namespace RennoVex.Controllers
{
    public partial class PatientController : ControllerBase
    {

        /// <summary>
        /// POST endpoint. It runs three lookups before the try block: the slot, the doctor's
        /// schedule for the weekday, and then the day's booking row. It then either rejects the
        /// request or saves the booking and builds the response from the stored rows. It returns a
        /// WrapAppointmentResult on every path that reaches the try block, including exceptions
        /// thrown inside it.
        /// </summary>
        [HttpPost]
        [Route("BookAppointment")]

        public WrapAppointmentResult BookAppointment(ParamsAppointment param)
        {

            // A new context is assigned to the controller's context field on each call. Every
            // query and the single SaveChanges below go through it, so the entities loaded here
            // are the ones tracked and saved.
            context = new mangemen_norvefenContext();
            AppointmentResult response = new AppointmentResult();
            // This parse and the two lookups below run before the try block. A malformed
            // AppointmentDate or SlotId throws out of the method instead of becoming a "0001"
            // response.
            DateTime date = Convert.ToDateTime(param.AppointmentDate, System.Globalization.CultureInfo.InvariantCulture);
            // The slot row is found by SlotId parsed as an integer. If no slot has that Id, slot
            // is null, and the first use of slot.Time inside the try throws, which the catch
            // reports as "Slot Not Found".
            var slot = context.DoctorSlots.Where(x => x.Id == Int32.Parse(param.SlotId)).FirstOrDefault();
            // The schedule row is picked by the English weekday name of the requested date; for
            // example, a date that falls on a Monday matches WeekDay "Monday". If no row matches,
            // doctor_schedule is null and the first SlotN comparison throws into the catch.
            var doctor_schedule = context.Doctorbookingschedules.Where(x => x.DoctorId == param.DoctorId && x.WeekDay == System.DateTime.Parse(param.AppointmentDate, System.Globalization.CultureInfo.InvariantCulture).DayOfWeek.ToString()).FirstOrDefault();
            // This records whether SaveChanges has completed, so the catch can tell a stored
            // booking from a failed one.
            bool booked = false;
            try
            {
                // The date is matched by year, month and day, so any time-of-day stored in
                // Bookingdate is ignored. Only the first matching row for the doctor is used.
                var day_booking = context.Doctorbookings.Where(x => x.DoctorId == param.DoctorId && x.Bookingdate.Year == date.Year && x.Bookingdate.Month == date.Month && x.Bookingdate.Day == date.Day).FirstOrDefault();

                // Booking goes ahead only when a row for this doctor and day already exists.
                // Otherwise the request ends in the "Inavlid Date" branch below.
                if (day_booking != null)
                {
                    // A time that the day's booking row already holds is taken.
                    if (new[] { day_booking.Slot1, day_booking.Slot2, day_booking.Slot3, day_booking.Slot4, day_booking.Slot5 }.Contains(slot.Time))
                    {
                        // Nothing is saved on this path, and the response carries only the message
                        // and code.
                        response.Message = "Slot Already Booked";
                        response.ResponseCode = "0001";
                    }
                    else if (doctor_schedule.Slot1 == param.SlotId)
                    {
                        // The doctor's schedule lists slot Ids as strings in positions one to
                        // five, and these are tested in order, so the first matching position
                        // wins. Here the Id sits in position one, so the slot time goes into the
                        // day row's Slot1. The patient booking takes its type, patient and doctor
                        // from the request, its time from the slot row, and its appointment date
                        // from the parsed date.
                        PatientBooking patient_appointment = new PatientBooking();
                        patient_appointment.AppointmentType = param.AppointmentType;
                        patient_appointment.PatientId = param.PatientId;
                        patient_appointment.DoctorId = param.DoctorId;
                        patient_appointment.BookingSlot = slot.Time;
                        patient_appointment.AppointmentDate = date;
                        // BookingDate is the server's local time at the moment of the request.
                        // AppointmentDate is the day the patient asked for.
                        patient_appointment.BookingDate = DateTime.Now;
                        patient_appointment.Status = "Active";
                        patient_appointment.Appointmentmedium = "Digital";

                        if (day_booking != null)
                        {

                            // day_booking is tracked by the context, so this assignment is written
                            // by the SaveChanges below with no explicit update call.
                            day_booking.Slot1 = slot.Time;

                        }
                        else
                        {

                            Doctorbooking doctorbooking = new Doctorbooking();
                            doctorbooking.DoctorId = param.DoctorId;
                            doctorbooking.Slot1 = slot.Time;
                            doctorbooking.Bookingdate = date;
                            context.Doctorbookings.Add(doctorbooking);
                        }

                        //add appointment to db
                        context.PatientBookings.Add(patient_appointment);
                        // One SaveChanges stores both the change to the day's slot column and the
                        // new patient booking.
                        context.SaveChanges();
                        // This is set only after the save returns. From here on, any exception is
                        // reported as a success by the catch.
                        booked = true;

                        // The stored bookings for the patient are sorted by Id, and the last one,
                        // the highest Id, is used to fill the response.
                        var result = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                        PatientBooking patient_app = result.LastOrDefault();

                        date = patient_app.AppointmentDate;
                        var var = date.ToString();
                        // ToString uses the current culture, and the text before the first space
                        // is kept as the date. Under en-US, for example, "3/14/2024 12:00:00 AM"
                        // becomes "3/14/2024".
                        var date15 = var.Split(' ')[0].ToString();
                        response.AppointmentDate = date15;
                        response.AppointmentTime = patient_app.BookingSlot;
                        response.AppointmentType = patient_app.AppointmentType;
                       
                        date = patient_app.BookingDate;
                        // .Date sets the time to midnight, so the split below keeps only the
                        // calendar date of when the booking was made.
                        date = date.Date;
                        var var69 = date.ToString();
                        var result33 = var69.Split(' ')[0].ToString();
                        response.BookingDate = result33;
                        // The doctor's name comes from the profile whose ApplicationUserId equals
                        // the booking's DoctorId. If there is no such profile, the name line
                        // throws after the save, and the response fields set above stay filled.
                        var doctor_profile = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();
                        response.DoctorName = doctor_profile.FirstName + " " + doctor_profile.LastName;
                        response.AppointmentMedium = patient_app.Appointmentmedium;
                        response.Message = "Success";
                        // "0000" is the only success code this method returns.
                        response.ResponseCode = "0000";



                    }
                    else if (doctor_schedule.Slot2 == param.SlotId)
                    {
                        // This branch is the same as the Slot1 branch but uses position two. For
                        // example, with SlotId "12" and the schedule's Slot2 equal to "12", the
                        // slot's time is written into the day row's Slot2 and saved with the
                        // patient booking.
                        PatientBooking patient_appointment = new PatientBooking();
                        patient_appointment.AppointmentType = param.AppointmentType;
                        patient_appointment.PatientId = param.PatientId;
                        patient_appointment.DoctorId = param.DoctorId;
                        patient_appointment.BookingSlot = slot.Time;
                        patient_appointment.AppointmentDate = date;
                        patient_appointment.BookingDate = DateTime.Now;
                        patient_appointment.Status = "Active";
                        patient_appointment.Appointmentmedium = "Digital";

                        if (day_booking != null)
                        {

                            // Only the column that matches the schedule position changes. The
                            // other four day columns keep their values.
                            day_booking.Slot2 = slot.Time;

                        }
                        else
                        {

                            Doctorbooking doctorbooking = new Doctorbooking();
                            doctorbooking.DoctorId = param.DoctorId;
                            doctorbooking.Slot2 = slot.Time;
                            doctorbooking.Bookingdate = date;
                            context.Doctorbookings.Add(doctorbooking);
                        }

                        //add appointment to db
                        context.PatientBookings.Add(patient_appointment);
                        context.SaveChanges();
                        booked = true;
                        var result = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                        PatientBooking patient_app = result.LastOrDefault();

                        date = patient_app.AppointmentDate;
                        var var = date.ToString();
                        var date15 = var.Split(' ')[0].ToString();
                        response.AppointmentDate = date15;
                        response.AppointmentTime = patient_app.BookingSlot;
                        response.AppointmentType = patient_app.AppointmentType;

                        date = patient_app.BookingDate;
                        date = date.Date;
                        var var69 = date.ToString();
                        var result33 = var69.Split(' ')[0].ToString();
                        response.BookingDate = result33;
                        var doctor_profile = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();
                        response.DoctorName = doctor_profile.FirstName + " " + doctor_profile.LastName;
                        response.AppointmentMedium = patient_app.Appointmentmedium;
                        response.Message = "Success";
                        response.ResponseCode = "0000";


                    }
                    else if (doctor_schedule.Slot3 == param.SlotId)
                    {
                        // This is the position-three case. A SlotId found at Slot3 in the schedule
                        // fills the day row's Slot3, and the flow continues as in the branches
                        // above.
                        PatientBooking patient_appointment = new PatientBooking();
                        patient_appointment.AppointmentType = param.AppointmentType;
                        patient_appointment.PatientId = param.PatientId;
                        patient_appointment.DoctorId = param.DoctorId;
                        patient_appointment.BookingSlot = slot.Time;
                        patient_appointment.AppointmentDate = date;
                        patient_appointment.BookingDate = DateTime.Now;
                        patient_appointment.Status = "Active";
                        patient_appointment.Appointmentmedium = "Digital";

                        if (day_booking != null)
                        {

                            day_booking.Slot3 = slot.Time;

                        }
                        else
                        {

                            Doctorbooking doctorbooking = new Doctorbooking();
                            doctorbooking.DoctorId = param.DoctorId;
                            doctorbooking.Slot3 = slot.Time;
                            doctorbooking.Bookingdate = date;
                            context.Doctorbookings.Add(doctorbooking);
                        }

                        //add appointment to db
                        context.PatientBookings.Add(patient_appointment);
                        context.SaveChanges();
                        booked = true;

                        var resultappointments = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                        PatientBooking patient_app = resultappointments.LastOrDefault();

                        date = patient_app.AppointmentDate;
                        var var = date.ToString();
                        var date15 = var.Split(' ')[0].ToString();
                        response.AppointmentDate = date15;
                        response.AppointmentTime = patient_app.BookingSlot;
                        response.AppointmentType = patient_app.AppointmentType;

                        date = patient_app.BookingDate;
                        date = date.Date;
                        var var69 = date.ToString();
                        var result33 = var69.Split(' ')[0].ToString();
                        response.BookingDate = result33;
                        var doctor_profile = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();
                        response.DoctorName = doctor_profile.FirstName + " " + doctor_profile.LastName;
                        response.AppointmentMedium = patient_app.Appointmentmedium;
                        response.Message = "Success";
                        response.ResponseCode = "0000";

                    }
                    else if (doctor_schedule.Slot4 == param.SlotId)
                    {
                        // This is the position-four case. The SlotId matched the schedule's Slot4,
                        // so the day row's Slot4 receives the slot time.
                        PatientBooking patient_appointment = new PatientBooking();
                        patient_appointment.AppointmentType = param.AppointmentType;
                        patient_appointment.PatientId = param.PatientId;
                        patient_appointment.DoctorId = param.DoctorId;
                        patient_appointment.BookingSlot = slot.Time;
                        patient_appointment.AppointmentDate = date;
                        patient_appointment.BookingDate = DateTime.Now;
                        patient_appointment.Status = "Active";
                        patient_appointment.Appointmentmedium = "Digital";

                        if (day_booking != null)
                        {

                            day_booking.Slot4 = slot.Time;

                        }
                        else
                        {

                            Doctorbooking doctorbooking = new Doctorbooking();
                            doctorbooking.DoctorId = param.DoctorId;
                            doctorbooking.Slot4 = slot.Time;
                            doctorbooking.Bookingdate = date;
                            context.Doctorbookings.Add(doctorbooking);
                        }

                        //add appointment to db
                        context.PatientBookings.Add(patient_appointment);
                        context.SaveChanges();
                        booked = true;



                        var result = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                        PatientBooking patient_app = result.LastOrDefault();

                        date = patient_app.AppointmentDate;
                        var var = date.ToString();
                        var date15 = var.Split(' ')[0].ToString();
                        response.AppointmentDate = date15;
                        response.AppointmentTime = patient_app.BookingSlot;
                        response.AppointmentType = patient_app.AppointmentType;

                        date = patient_app.BookingDate;
                        date = date.Date;
                        var var69 = date.ToString();
                        var result33 = var69.Split(' ')[0].ToString();
                        response.BookingDate = result33;
                        var doctor_profile = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();
                        response.DoctorName = doctor_profile.FirstName + " " + doctor_profile.LastName;
                        response.AppointmentMedium = patient_app.Appointmentmedium;
                        response.Message = "Success";
                        response.ResponseCode = "0000";


                    }
                    else if (doctor_schedule.Slot5 == param.SlotId)
                    {
                        // This is the position-five case, the last schedule position checked
                        // before the request is rejected.
                        PatientBooking patient_appointment = new PatientBooking();
                        patient_appointment.AppointmentType = param.AppointmentType;
                        patient_appointment.PatientId = param.PatientId;
                        patient_appointment.DoctorId = param.DoctorId;
                        patient_appointment.BookingSlot = slot.Time;
                        patient_appointment.AppointmentDate = date;
                        patient_appointment.BookingDate = DateTime.Now;
                        patient_appointment.Status = "Active";
                        patient_appointment.Appointmentmedium = "Digital";

                        if (day_booking != null)
                        {

                            day_booking.Slot5 = slot.Time;

                        }
                        else
                        {

                            Doctorbooking doctorbooking = new Doctorbooking();
                            doctorbooking.DoctorId = param.DoctorId;
                            doctorbooking.Slot5 = slot.Time;
                            doctorbooking.Bookingdate = date;
                            context.Doctorbookings.Add(doctorbooking);
                        }

                        //add appointment to db
                        context.PatientBookings.Add(patient_appointment);
                        context.SaveChanges();
                        booked = true;

                        var result = context.PatientBookings.Where(x => x.PatientId == param.PatientId).OrderBy(x => x.Id).ToList();
                        PatientBooking patient_app = result.LastOrDefault();

                        date = patient_app.AppointmentDate;
                        var var = date.ToString();
                        var date15 = var.Split(' ')[0].ToString();
                        response.AppointmentDate = date15;
                        response.AppointmentTime = patient_app.BookingSlot;
                        response.AppointmentType = patient_app.AppointmentType;

                        date = patient_app.BookingDate;
                        date = date.Date;
                        var var69 = date.ToString();
                        var result33 = var69.Split(' ')[0].ToString();
                        response.BookingDate = result33;
                        var doctor_profile = context.DoctorProfiles.Where(x => x.ApplicationUserId == patient_app.DoctorId).FirstOrDefault();
                        response.DoctorName = doctor_profile.FirstName + " " + doctor_profile.LastName;
                        response.AppointmentMedium = patient_app.Appointmentmedium;
                        response.Message = "Success";
                        response.ResponseCode = "0000";

                    }
                    else
                    {
                        // The SlotId appears in none of the five schedule positions for that
                        // weekday, so nothing is saved.
                        response.Message = "Slot Not Found";
                        response.ResponseCode = "0001";

                    }

                }
                else
                {
                    // This is reached when the doctor has no booking row for the requested day. No
                    // row is created and nothing is saved.
                    response.Message = "Inavlid Date";
                    response.ResponseCode = "0001";


                }
                // Every outcome of the try block, success or rejection, is returned in the same
                // wrapper with BookAppointmentResult set.
                WrapAppointmentResult result16 = new WrapAppointmentResult();
                result16.BookAppointmentResult = response;
                return result16;
            }

            catch (Exception)
            {
                // A failure after SaveChanges leaves the booking stored, so it is reported as made.
                response.Message = booked ? "Success" : "Slot Not Found";
                // Any other response fields set before the exception, such as the appointment date
                // and time, are returned along with this code.
                response.ResponseCode = booked ? "0000" : "0001";
                WrapAppointmentResult result1 = new WrapAppointmentResult();
                result1.BookAppointmentResult = response;
                return result1;
            }




        }
    }
}
