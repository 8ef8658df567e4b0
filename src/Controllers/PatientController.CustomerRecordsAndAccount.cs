/*
 * Serves the patient-facing POST endpoints. These read a customer's questions, consultations with
 * prescribed medicines, and profile with package details. Others decrement free calls, mark a
 * device token logged out, check for an account, reset a password, list claim services and forward
 * a claim over HTTP. Each action that reads the database first assigns a new context to the
 * controller's shared context field, so that field holds the context of the latest call. Every
 * endpoint fills a contract with Message and ResponseCode and returns it inside its own wrapper
 * type. RaiseClaim posts through the private URLCalling helper, and ForgotPassword passes the new
 * hash to the Logic instance kept in a field.
 */
#nullable disable
using System;
using System.Linq;
using System.Net;

using RennoVex.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Net.Http;
using RennoVex.Patient.Params;

using System.Collections.Generic;
using static RennoVex.ResponseContract;

namespace RennoVex.Controllers
{
    public partial class PatientController : ControllerBase
    {
        /// <summary>
        /// Created once per controller instance. In this code it is used by ForgotPassword, which
        /// hands it the account id and new password hash.
        /// </summary>
        private Logic logic = new Logic();
        [HttpPost]
        [Route("CustomerQuestion")]
        public ResponseContract.WrapCustomerQuestion CustomerQuestion(ParamsCustomer param)
        {
            // A fresh context is assigned before querying, so entities loaded here belong to this
            // call's context.
            this.context = new mangemen_norvefenContext();
            var list = new ResponseContract.QuestionListResult();
            list.QuestionList = new List<QuestionListDataResult>();
            // Questions are matched on PatientId against CustomerId and materialised with ToList
            // before the loop, so the per-question doctor lookups below run as separate queries on
            // the same context.
            var PatientQuestions = context.PatientQuestions.Where(x => x.PatientId == param.CustomerId).ToList();
            if (PatientQuestions.Count > 0)
            {
                foreach (var item in PatientQuestions)
                {
                    // Keeps only the text before the first space of the formatted question date,
                    // so for formats that put a space between date and time only the date part is
                    // returned.
                    var StrQDate = item.QuestionDate.ToString().Split(' ')[0];
                    // Only a status of exactly "Answered" adds the answer, answer date and doctor
                    // fields. Any other status produces an entry with id, question, question date
                    // and status alone.
                    if (item.Status == "Answered")
                    {
                        var StrADate = item.AnswerDate.Date.ToString().Split(' ')[0];
                        // The answering doctor is found by matching the question's Doctorid to
                        // DoctorProfiles.ApplicationUserId, and the first match is used for
                        // picture, name and qualifications.
                        var doctor = context.DoctorProfiles.Where(x => x.ApplicationUserId == item.Doctorid).FirstOrDefault();

                        list.QuestionList.Add(new ResponseContract.QuestionListDataResult
                        { id = item.Id.ToString(), Question = item.Question, Answer = item.Answer, AnswerDate = StrADate,
                          QuestionDate = StrQDate, Doctorpic = doctor.ImgLink, Status = item.Status,
                        DoctorName=doctor.FirstName+" "+doctor.LastName, DoctorEducation = doctor.Allqualifications}); 
                    }
                    else
                    {
                        list.QuestionList.Add(new ResponseContract.QuestionListDataResult { id = item.Id.ToString(), Question = item.Question, QuestionDate = StrQDate, Status = item.Status });
                    }
                    // Message and code are rewritten on every pass of the loop. This branch only
                    // runs with at least one question, so the result always ends as "0000".
                    list.Message = "Success";
                    list.ResponseCode = "0000";
                }


            }
            else
            {
                // With no questions, the list stays empty but is never null, and the result
                // carries code "0001" with this message text.
                list.Message = "No Appointments Found";
                list.ResponseCode = "0001";
            }
            var wrapper = new ResponseContract.WrapCustomerQuestion();
            wrapper.CustomerQuestionResult = list;
            return wrapper;
        }
        [HttpPost]
        [Route("CustomerConsultation")]
        public ResponseContract.WrapCustomerConsultation CustomerConsultation(ParamsCustomer param)
        {
            // The list is initialised empty so that the response carries an empty list rather than
            // null when nothing is found.
            var result = new ResponseContract.ConsultationResult();
            result.ConusltationList = new List<ConsultationDataContract1>();
            var ConsultationLists = new List<ConsultationDataContract1>();
            this.context = new mangemen_norvefenContext();
            // The doctor is eagerly loaded for the name field, and ordering by Id descending
            // returns the highest-id consultation first.
            var ConsultedPatients = context.Consultations.Include(x => x.Doctor).Where(x => x.PatientId == param.CustomerId).OrderByDescending(x => x.Id).ToList();
            if (ConsultedPatients.Count > 0)
            {
                foreach (RennoVex.Models.Consultation item3 in ConsultedPatients)
                {
                    var details = new List<ConsultationPrescribeDetails1>();
                    // One query runs per consultation, and MedicineName is included so that each
                    // detail's medicine text can be read without a further load.
                    var prescribe1 = context.PrescribeDetials.Include(x => x.MedicineName).Where(x => x.ConsultationId == item3.Id).ToList();
                    if (prescribe1.Count > 0)
                    {

                        foreach (var item4 in prescribe1)
                        {
                            details.Add(new ResponseContract.ConsultationPrescribeDetails1
                            {
                                additionalNotes = item4.AdditionalNotes,
                                id = item4.Id.ToString(),
                                medicineName = item4.MedicineName.MedicineName1,
                                morning = item4.Morning,
                                night = item4.Night,
                                day = item4.Day,
                                noOfDays = item4.Days
                            });
                        }
                    }

                    // Null Remarks, Diagnosis, Prescription and Tests are replaced with "-" on the
                    // loaded entities themselves. SaveChanges is not called in this method, so the
                    // substitutions reach only the response.
                    if (item3.Remarks == null)
                    {
                        item3.Remarks = "-";
                    }
                    if (item3.Diagnosis == null)
                    {
                        item3.Diagnosis = "-";
                    }
                    if (item3.Prescription == null)
                    {
                        item3.Prescription = "-";
                    }
                    if (item3.Tests == null)
                    {
                        item3.Tests = "-";
                    }
                    ConsultationLists.Add(new ResponseContract.ConsultationDataContract1
                    {
                        ConsultationDate = item3.ConsultationDate.ToString(),
                        DoctorName = (item3.Doctor.FirstName+" "+item3.Doctor.LastName).ToString(),
                        Prescription = item3.Prescription.ToString(),
                        Remarks = item3.Remarks.ToString(),
                        Tests = item3.Tests.ToString(),
                        id = item3.Id.ToString(),
                        Compliant = item3.Complaint,
                        Diagnosis = item3.Diagnosis,
                        ConsultationType = item3.ConsultationType,
                        Consultationdetails = details
                    });
                }
                result.ConusltationList = ConsultationLists;
                result.Message = "Success";
                result.ResponseCode = "0000";

            }
            else
            {
                // When nothing is found, the list is empty and Message is "Failed", but
                // ResponseCode is still "0000", so callers must read Message to tell this case
                // apart.
                result.Message = "Failed";
                result.ResponseCode = "0000";
            }

            var wrapper = new ResponseContract.WrapCustomerConsultation();
            wrapper.CustomerConsultationResult = result;
            return wrapper;
        }
        [HttpPost]
        [Route("CustomerConsultationWithDate")]
        public ResponseContract.WrapCustomerConsultationWithDate CustomerConsultationWithDate(ParamsCustomerwithDate param)
        {
            // Convert.ToDateTime parses with the current culture. A null string yields
            // DateTime.MinValue, and malformed text throws FormatException, which is not caught in
            // this method.
            DateTime dateFrom = Convert.ToDateTime(param.DateFrom);
            DateTime dateTo = Convert.ToDateTime(param.DateTo);
            var result = new ResponseContract.ConsultationResult();
            result.ConusltationList = new List<ConsultationDataContract1>();
            var ConsultationLists = new List<ConsultationDataContract1>();
            this.context = new mangemen_norvefenContext();
            // Comparisons use only the date part on both sides, so the range is inclusive by day.
            // Setting the same day for DateFrom and DateTo returns that day's consultations at any
            // hour. No ordering is applied here.
            var ConsultedPatients = context.Consultations.Include(x => x.Doctor).Where(x => x.PatientId == param.CustomerId && x.ConsultationDate.Date >= dateFrom.Date && x.ConsultationDate.Date <= dateTo.Date).ToList();
            if (ConsultedPatients.Count > 0)
            {
                foreach (RennoVex.Models.Consultation item3 in ConsultedPatients)
                {
                    var details = new List<ConsultationPrescribeDetails1>();
                    // The prescribed medicines are gathered per consultation exactly as in
                    // CustomerConsultation, with MedicineName included.
                    var prescribe1 = context.PrescribeDetials.Include(x => x.MedicineName).Where(x => x.ConsultationId == item3.Id).ToList();
                    if (prescribe1.Count > 0)
                    {

                        foreach (var item4 in prescribe1)
                        {
                            details.Add(new ResponseContract.ConsultationPrescribeDetails1
                            {
                                additionalNotes = item4.AdditionalNotes,
                                id = item4.Id.ToString(),
                                medicineName = item4.MedicineName.MedicineName1,
                                morning = item4.Morning,
                                night = item4.Night,
                                day = item4.Day,
                                noOfDays = item4.Days
                            });
                        }
                    }
                    // Unlike CustomerConsultation, the "-" defaults are applied with ?? in the
                    // response only, leaving entities untouched. Diagnosis passes through as
                    // stored, so it may be null here.
                    ConsultationLists.Add(new ResponseContract.ConsultationDataContract1
                    {
                        ConsultationDate = item3.ConsultationDate.ToString(),
                        DoctorName = (item3.Doctor.FirstName+" "+item3.Doctor.LastName).ToString(),
                        Prescription = (item3.Prescription ?? "-").ToString(),
                        Remarks = (item3.Remarks ?? "-").ToString(),
                        Tests = (item3.Tests ?? "-").ToString(),
                        id = item3.Id.ToString(),
                        Compliant = item3.Complaint,
                        Diagnosis = item3.Diagnosis,
                        ConsultationType = item3.ConsultationType,
                        Consultationdetails = details
                    });
                }
                result.ConusltationList = ConsultationLists;
                result.Message = "Success";
                result.ResponseCode = "0000";

            }
            else
            {
                result.Message = "Failed";
                result.ResponseCode = "0000";
            }

            var wrapper = new ResponseContract.WrapCustomerConsultationWithDate();
            wrapper.CustomerConsultationWithDateResult = result;
            return wrapper;
        }
        [HttpPost]
        [Route("GetcustomerData")]
        public WrapGetcustomerData GetcustomerData(paramscustomerdata param)
        {
            RennoVex.Patient.PatientProfileAppContract patient = new RennoVex.Patient.PatientProfileAppContract();
            var result = new CustomerDataResult();
            result.CustomerData = patient;
            this.context = new mangemen_norvefenContext();
            var email = "";
            if (param.Corporate == "LORDEVIA")
            {
                email = param.CustomerMobilenumber + "@insurer.example";
            }
            else
            {
                email = param.CustomerMobilenumber + "@clinic.example";
            }
            var logininfo = context.AspNetUsers.Where(x => x.Email == email).FirstOrDefault();
           
           
            // An unknown email returns "0001", with CustomerData still pointing at the empty
            // profile contract assigned above.
            if (logininfo == null)
            {
                result.ResponseCode = "0001";
                result.Message = "User not found";
               
            }
            else
            {
                var patient1 = context.PatientProfiles.Where(x => x.ApplicationUserId == logininfo.Id).FirstOrDefault();
                if (patient1 != null)
                {
                    patient.ApplicationUserId = patient1.ApplicationUserId;
                    patient.FirstName = patient1.FirstName;
                    patient.LastName = patient1.LastName;
                    patient.Gender = patient1.Gender;
                    patient.Country = patient1.Country;
                    patient.City = patient1.City;
                    patient.Age = patient1.Age;
                    patient.Weight = patient1.Weight;
                    patient.Height = patient1.Height;
                    // Disease starts empty and each linked disease name is appended followed by a
                    // comma. Two diseases A and B give "A,B,", and a patient with none keeps "".
                    patient.Disease = "";
                    patient.MartialStatusandFamily = patient1.MartialStatus;
                    patient.Freecall = patient1.Freecall.ToString();
                    patient.Email = email;
                   
                        // Disease links are matched by PatientProfileId against the login account
                        // id, and each one triggers a lookup of its DiseaseLists row by id.
                        var diseaseInfo = context.PatientDiseases.Where(x => x.PatientProfileId == logininfo.Id);
                    foreach (var item in diseaseInfo)
                    {
                        var disease= context.DiseaseLists.Where(x => x.Id == item.DiseaseListid).FirstOrDefault();
                        patient.Disease = patient.Disease + disease.Disease+",";
                    }
                    
                    // Picks the subscription with the latest ExpiryDate among those whose product
                    // Packagetype is not "Portal". There is no date filter, so an already expired
                    // subscription can still be chosen.
                    var package = context.WeeklySubscriptions.Where(x => x.PatientProfileId == patient1.ApplicationUserId && x.InsuranceProduct.Packagetype != "Portal").OrderByDescending(x => x.ExpiryDate).FirstOrDefault();

                        patient.MobileNumber = patient1.MobileNumber;
                   
                    if (package != null)
                    {
                        patient.VideoCalls = package.VideoCalls.ToString();
                        patient.VoiceCalls = package.VoiceCalls.ToString();
                        // The product is fetched again by id to read its Description for
                        // PackageSubscribed.
                        var pkg = context.InsuranceProducts.Where(x => x.Id == package.InsuranceProductId).FirstOrDefault();
                        patient.PackageSubscribed = pkg.Description;
                        patient.PackageDateFrom = package.ActiveDate.ToString();
                        patient.PackageDateTo = package.ExpiryDate.ToString();
                    }
                    else if (patient1.Patientcompany == "AlraDor Member")
                    {
                        // Without a qualifying subscription, a profile whose Patientcompany
                        // matches the fixed value gets a fixed allowance of 5 video and 5 voice
                        // calls. Both package dates are set to the current time.
                        patient.VideoCalls = "5";
                        patient.VoiceCalls = "5";
                        patient.PackageSubscribed = "Daily Package";
                        patient.PackageDateFrom = DateTime.Now.ToString();
                        patient.PackageDateTo = DateTime.Now.ToString();
                    }
                    else
                    {
                        // Everyone else gets zero calls, "None" as the package, and a single space
                        // for both dates.
                        patient.VideoCalls = "0";
                        patient.VoiceCalls = "0";
                        patient.PackageSubscribed = "None";
                        patient.PackageDateFrom = " ";
                        patient.PackageDateTo = " ";
                    }
                    result.ResponseCode = "0000";
                    result.Message = "Success";
                    result.CustomerData = patient;
                }
                else
                {
                    // An account that exists without a patient profile returns "Fail" with "0001".
                    result.Message = "Fail";
                    result.ResponseCode = "0001";
                }
            }
            var wrapper = new WrapGetcustomerData();
            wrapper.GetcustomerDataResult = result;
            return wrapper;

        }
        [HttpPost]
        [Route("updatefreecall")]
        public ResponseContract.Wrapupdatefreecall updatefreecall(ParamsCustomer param)
        {
            this.context = new mangemen_norvefenContext();
            var result = new ResponseContract.SimpleResult();
            try
            {
                var patient = context.PatientProfiles.Where(x => x.ApplicationUserId == param.CustomerId).FirstOrDefault();

                // The free-call counter is reduced by one before it is checked. A value of 3 is
                // saved as 2, while a value of 0 becomes -1 and throws.
                int count = patient.Freecall;
                count = count - 1;
                if (count < 0)
                {
                    // Throwing here jumps to the catch before Freecall is assigned or saved, so
                    // the stored count is never reduced below zero by this method.
                    throw new InvalidOperationException("No free calls left");
                }
                patient.Freecall = count;
                context.SaveChanges();
                result.Message = "Success";
                result.ResponseCode = "0000";
            }
            catch (Exception ex)
            {
                // Any exception in the try block ends here with "Failed" and "0001". This includes
                // a missing profile, the no-calls case or a save error, and the exception details
                // are not returned.
                result.Message = "Failed";
                result.ResponseCode = "0001";
            }
           
            var wrapper = new ResponseContract.Wrapupdatefreecall();
            wrapper.updatefreecallResult = result;
            return wrapper;

        }
        [HttpPost]
        [Route("SendNotifications")]
        public ResponseContract.WrapSendNotifications SendNotifications(ParamsNotification param)
        {
            this.context = new mangemen_norvefenContext();
            var result = new ResponseContract.SimpleResult();
            // The push payload is a freshly created SOSMOdelReturn. OS is a fixed "Android", so
            // the Android branch is the one taken.
            var notification = new Notification();
            SOSMOdelReturn shareData2 = new SOSMOdelReturn();
            var OS = "Android";
            var res = "";
            if (OS != null)
            {
                if (OS == "Android")
                {
                    res = notification.PushMessageToAndroid(shareData2);
                }
                else if (OS == "IOS")
                {
                }
            }
            // Success requires the push call to return exactly "Success", in which case Message is
            // "Success" followed by that returned text. Any other return is passed through as
            // Message with "0001".
            if (res == "Success")
            {
                result.Message = "Success" + res;
                result.ResponseCode = "0000";
            }
            else
            {
                result.Message = res;
                result.ResponseCode = "0001";
            }
            var data = new ResponseContract.WrapSendNotifications();
            data.SendNotificationsResult = result;
            return data;
        }
        [HttpPost]
        [Route("ForgotPassword")]
        public WrapForgotPassword ForgotPassword(ParamsForgot param)
        {
            WrapForgotPassword wrap = new WrapForgotPassword();
            this.context = new mangemen_norvefenContext();
            SimpleResult simpleResult = new SimpleResult();
            string email = param.Email;
            // A leading "+92" is replaced by "0", so "+92XXXXXXXXXX" becomes "0XXXXXXXXXX". The
            // rewrite is also written back into param.Email, which the lookup below reads.
            if (email.StartsWith("+92"))
            {
                email = email.Remove(0, 3);
                email = email.Insert(0, "0");
                param.Email = email;
            }
            var logininfo = context.AspNetUsers.Where(x => x.Email == @param.Email).FirstOrDefault();
            if (logininfo != null)
            {
                // The new password is hashed with the ASP.NET Identity PasswordHasher and stored
                // through Logic.ChangePassword. A return of "0" counts as failure, and any other
                // string counts as success.
                Microsoft.AspNet.Identity.PasswordHasher passwordHash = new Microsoft.AspNet.Identity.PasswordHasher();
                var Newhashpassword = passwordHash.HashPassword(param.Password);
                string result = logic.ChangePassword(logininfo.Id, Newhashpassword);
                if (result != "0")
                {
                    simpleResult.Message = "Success";
                    simpleResult.ResponseCode = "0000";
                }
                else
                {
                    simpleResult.Message = "Fail";
                    simpleResult.ResponseCode = "0001";
                }
                wrap.ForgotPasswordResult = simpleResult;
                return wrap;
            }
            // No account matched the normalised email, so a failure result is returned in a new
            // wrapper.
            simpleResult.Message = "Fail";
            simpleResult.ResponseCode = "0001";
            wrap = new WrapForgotPassword();
            wrap.ForgotPasswordResult = simpleResult;
            return wrap;
        }
        [HttpPost]
        [Route("Logout")]
        public ResponseContract.WrapLogout Logout(LogoutParam param)
        {
            var result = new ResponseContract.SimpleResult();
            
            this.context = new mangemen_norvefenContext();
            // The token row must match both the user id and the device token value. The row is
            // kept and only its Status is set.
            var DeviceToken = context.DeviceTokens.Where(x => x.PatientId == param.UserID && x.DeviceTokenColumn == param.DeviceToken).FirstOrDefault();
           
          
                if (DeviceToken != null)
                {
                // A failing SaveChanges is caught and reported as "Failed" with "0001" instead of
                // propagating.
                try
                {
                    DeviceToken.Status = "LoggedOut";
                    context.SaveChanges();
                   
                    result.Message = "Success";
                    result.ResponseCode = "0000";
                }
                catch(Exception ex)
                {
                    result.Message = "Failed";
                    result.ResponseCode = "0001";
                }
                }
                else
                {
                    // An unmatched user and token pair returns the same failure result as a save
                    // error.
                    result.Message = "Failed";
                    result.ResponseCode = "0001";
                }
            
            var wrapper = new ResponseContract.WrapLogout();
            wrapper.LogoutResult = result;
            return wrapper;

        }
        [HttpPost]
        [Route("CheckPatient")]
        public ResponseContract.WrapCheckPatient CheckPatient(ParamEmail param)
        {
            var result = new ResponseContract.SimpleResult();
            this.context = new mangemen_norvefenContext();
            string email = param.Email;
            // Applies the same prefix rewrite as ForgotPassword, but the lookup below uses the
            // local email variable, so the result is the same either way.
            if (email.StartsWith("+92"))
            {
                email = email.Remove(0, 3);
                email = email.Insert(0, "0");

                param.Email = email;

            }
            var logininfo = context.AspNetUsers.Where(x => x.Email == email).FirstOrDefault();
            // Only checks that an account exists for the email; nothing is read from it or
            // changed.
            if (logininfo != null)
            {
                result.Message = "Success";
                result.ResponseCode = "0000";
            }
            else
            {
                result.Message = "User Not Found";
                result.ResponseCode = "0001";
            }
            var wrapper = new ResponseContract.WrapCheckPatient();
            wrapper.CheckPatientResult = result;
            return wrapper;

        }
        [HttpPost]
        [Route("ClaimsServices")]
        public ResponseContract.WrapClaimsServices ClaimsServices()
        {
            // Returns a fixed list of five services with document and image addresses. No input or
            // database is involved, and the result is always "0000".
            var result = new ClaimsServicesResponse();
            result.ClaimsServicesDetails = new List<ClaimsServicesDetails>();
            result.ClaimsServicesDetails.Add(new ClaimsServicesDetails
            {
                DocumentUrl = "http://portal.example/PolicyDocument/KZ.pdf",
                ImageUrl = "http://portal.example/documents/ServiceImages/KZ.png",
                Name = "Khushal Zindagi(KZ)"
            });
            result.ClaimsServicesDetails.Add(new ClaimsServicesDetails
            {
                DocumentUrl = "http://portal.example/PolicyDocument/WHS.pdf",
                ImageUrl = "http://portal.example/documents/ServiceImages/WHS.png",
                Name = "WHS"
            });
            result.ClaimsServicesDetails.Add(new ClaimsServicesDetails
            {
                DocumentUrl = "http://portal.example/PolicyDocument/KT.pdf",
                ImageUrl = "http://portal.example/documents/ServiceImages/KT.png",
                Name = "Khushal Tahafuz(KT)"
            });
            result.ClaimsServicesDetails.Add(new ClaimsServicesDetails
            {
                DocumentUrl = "http://portal.example/PolicyDocument/KM.pdf",
                ImageUrl = "http://portal.example/documents/ServiceImages/KM.png",
                Name = "Khushal Muhafiz (KM)"
            });
            result.ClaimsServicesDetails.Add(new ClaimsServicesDetails
            {
                DocumentUrl = "http://portal.example/PolicyDocument/KA.pdf",
                ImageUrl = "http://portal.example/documents/ServiceImages/KA.png",
                Name = "Khushal Amdani (KA)"
            });
         
            result.Message = "Success";
            result.ResponseCode = "0000";
            var wrap = new WrapClaimsServices();
            wrap.ClaimsServicesResult = result;
            return wrap;

        }
        [HttpPost]
        [Route("RaiseClaim")]
        public ResponseContract.WrapRaiseClaim RaiseClaim(CallNotification.paramClaims param)
        {
            var result = new SimpleResult();
            // The claim parameters are serialised with Newtonsoft.Json and posted unchanged to the
            // configured address.
            var JsonObject = Newtonsoft.Json.JsonConvert.SerializeObject(param);

            // The target URL comes from the "Claims:RaiseClaimUrl" configuration key. Exceptions
            // from the HTTP call are not caught in this method.
            var ApiCallResult = URLCalling(ServiceSettings.Configuration["Claims:RaiseClaimUrl"], JsonObject);
            // Success is decided by the response body containing "Success" anywhere,
            // case-sensitively, whatever the HTTP status code. A body of "NotSuccess" would also
            // pass.
            if (ApiCallResult.Contains("Success"))
            {
                result.Message = "Success";
                result.ResponseCode = "0000";
                var wrap = new WrapRaiseClaim();
                wrap.RaiseClaimResult = result;
                return wrap;
            }
            else
            {
                result.Message = "Fail";
                result.ResponseCode = "0001";
                var wrap = new WrapRaiseClaim();
                wrap.RaiseClaimResult = result;
                return wrap;
            }

        }
        /// <summary>
        /// Posts JSON to the given absolute URL and returns the response body as text for every
        /// status code. A new HttpClient is created per call and disposed when the method exits.
        /// </summary>
        private string URLCalling(string url, string json)
        {
            using HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(url);
            
            client.DefaultRequestHeaders.Add(HttpRequestHeader.ContentType.ToString(), "application/json");
            // With a null encoding, StringContent encodes the body as UTF-8 and labels it with the
            // application/json media type.
            var content = new StringContent(json, null, "application/json");
            // The async post and the body read are blocked on with .Result, so the request thread
            // waits for the remote service to respond.
            var responseMessage = client.PostAsync(url, content).Result;
            var responseString = responseMessage.Content.ReadAsStringAsync().Result;
            
            return responseString;
        }
          }//Class  
  
}//namespace
