/*
 * Serves a patient mobile app's endpoints under the iOSApp.svc route. Login checks an email or
 * phone number and password against stored Identity hashes, records the caller's device token and
 * returns the profile with a subscription summary. GetDetails returns the reference lists the app
 * needs in one call, and DoctorList returns approved doctors with their ratings. Each action puts
 * a new context in the shared field before it queries, and Dispose releases it when the request
 * ends. Outcomes are reported as Message and ResponseCode strings, "0000" for success and "0001"
 * for failure, inside wrapper objects rather than as HTTP status codes.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using static RennoVex.ResponseContract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using RennoVex.Models;
using RennoVex.Patient;
using RennoVex.Patient.Params;


namespace RennoVex.Controllers
{
    [Route("iOSApp.svc")]
    [ApiController]
    public partial class PatientController : ControllerBase, IDisposable
    {
        /// <summary>
        /// Context for every action in this controller. Each action replaces it with a new instance
        /// at its start, so no tracked entities carry over between requests. Dispose releases it
        /// when the request ends.
        /// </summary>
        mangemen_norvefenContext context;

        /// <summary>
        /// Builds the login reply in nested layers: the wrapper holds the login contract, which
        /// holds the profile contract. The login contract's ResponseCode says whether the
        /// credentials matched. The profile contract's own ResponseCode says whether a patient
        /// profile was found for that user.
        /// </summary>
        [HttpPost]
        [Route("Login")]
        public WrapResponseLogin Login([FromBody] paramslogin1 param)
        {
            WrapResponseLogin wrp = new WrapResponseLogin();
            RennoVex.Patient.PatientProfileDataContract1 patientprofiledatacontract = new RennoVex.Patient.PatientProfileDataContract1();
            LoginDataContract1 logindatacontract = new LoginDataContract1();
            // The profile object is attached before any lookup, so a reply for an unknown user or
            // a wrong password still carries an empty profile.
            logindatacontract.CustomerProfile = patientprofiledatacontract;
            context = new mangemen_norvefenContext();
            var email = param.Email;
            // Phone logins are turned into the local form held in the Email column. The first
            // three characters are replaced with a single "0", so "+923001234567" becomes
            // "03001234567". Only a leading "+92" is taken for a country code.
            if (email.StartsWith("+92"))
            {
                email = email.Remove(0, 3);
                email = email.Insert(0, "0");
                param.Email = email;
            }
           



            // The user is matched on the Email column against the possibly rewritten phone form.
            // FirstOrDefault picks one row if several users share that value.
            AspNetUser res = context.AspNetUsers.Where(x => x.Email == param.Email).FirstOrDefault();
            if (res == null)
            {
                // An unknown user gets "0001" and falls through to the shared return at the end of
                // the method.
                logindatacontract.ResponseCode = "0001";
                logindatacontract.Message = "User not found";
            }
            else
            {
                // The password is checked in this class against the stored hash. No user-manager
                // service is involved.
                bool passwordValid = VerifyHashedPassword(res.PasswordHash, param.Password);
                if (passwordValid)
                {
                    // A user who exists and has the right password but has no patient profile
                    // still gets a login success. Only the inner profile is marked as failed (see
                    // below).
                    PatientProfile pp = context.PatientProfiles.Where(x => x.ApplicationUserId == res.Id).FirstOrDefault();
                    if (pp != null)
                    {
                        if (pp.EmployeeCode == null)
                        {
                            // The dash stands in for a missing employee code in the reply. With EF
                            // Core's default change tracking, the SaveChanges call below also
                            // writes this dash back to the profile row.
                            pp.EmployeeCode = "-";
                        }
                        patientprofiledatacontract.ApplicationUserId = pp.ApplicationUserId;
                        patientprofiledatacontract.FirstName = pp.FirstName;
                        patientprofiledatacontract.LastName = pp.LastName;
                        // The returned Email is the login value after rewriting, so a phone login
                        // returns the local "0…" form here.
                        patientprofiledatacontract.Email = param.Email;
                        patientprofiledatacontract.Gender = pp.Gender;
                        patientprofiledatacontract.Country = pp.Country;
                        patientprofiledatacontract.City = pp.City;
                        patientprofiledatacontract.Age = pp.Age;
                        patientprofiledatacontract.Weight = pp.Weight;
                        patientprofiledatacontract.Height = pp.Height;
                        patientprofiledatacontract.EmployeeCode = pp.EmployeeCode;
                        patientprofiledatacontract.Disease = "";
                        patientprofiledatacontract.MartialStatusandFamily = pp.MartialStatus;
                        // Disease names are joined with a trailing comma each. Two rows "Diabetes"
                        // and "Asthma" give "Diabetes,Asthma,", and a patient with none keeps the
                        // empty string set just above. Include loads each DiseaseList row, so
                        // p.DiseaseList is filled in the loop.
                        var pd = context.PatientDiseases.Include(r => r.DiseaseList).Where(x => x.PatientProfileId == res.Id);
                        foreach (var p in pd)
                        {
                            patientprofiledatacontract.Disease = patientprofiledatacontract.Disease + p.DiseaseList.Disease + ",";
                        }

                        // Every login that reaches this point adds a new DeviceToken row stamped
                        // with local time. Rows already stored for the same patient or device are
                        // not changed here.
                        DeviceToken token = new DeviceToken();
                        token.PatientId = pp.ApplicationUserId;
                        token.DeviceTokenColumn = param.DeviceToken;
                        token.DateTimeStamp = DateTime.Now;
                        token.Os = param.OS;
                        token.Status = "Active";
                        token.DeviceName = param.DeviceName;

                        context.DeviceTokens.Add(token);
                        // This save happens before the subscription lookup, so the token is stored
                        // even if reading the subscriptions fails later.
                        context.SaveChanges();


                        //check For Active Package

                        var Subscriptions = (from c in context.WeeklySubscriptions where c.PatientProfileId == pp.ApplicationUserId && c.InsuranceProduct.Packagetype != "Portal" orderby c.ExpiryDate select c).ToList();
                        // The query above keeps only this patient's subscriptions whose product is
                        // not of type "Portal", sorted by ascending ExpiryDate. The sort is what
                        // decides which subscription the loop below leaves in the reply.
                        patientprofiledatacontract.MobileNumber = pp.MobileNumber;
                        if (Subscriptions.Count > 0)
                        {
                            // Each subscription overwrites the same profile fields. The one that
                            // comes last decides what is returned: the query orders by expiry, so
                            // that is the one that runs longest, active if any is.
                            foreach (var pack in Subscriptions)
                            {
                                DateTime test_date = DateTime.Now;
                                DateTime expiry_date = pack.ExpiryDate;
                                // Compare is positive only when the expiry is strictly later than
                                // now, in local time. With now at 10:00, an expiry of 10:00 the
                                // same day counts as expired.
                                int result = DateTime.Compare(expiry_date, test_date);
                                if (result > 0)
                                {

                                    WeeklySubscription package = pack;

                                    if (package != null)
                                    {
                                        patientprofiledatacontract.VideoCalls = package.VideoCalls.ToString();

                                        patientprofiledatacontract.VoiceCalls = package.VoiceCalls.ToString();

                                        // Each active subscription costs one more query to read
                                        // its product. The description, limits, id and price in
                                        // the reply come from that product. The used call counts
                                        // come from the subscription itself.
                                        InsuranceProduct insuranceProduct = context.InsuranceProducts.Where(x => x.Id == package.InsuranceProductId).FirstOrDefault();
                                        patientprofiledatacontract.PackageSubscribed = insuranceProduct.Description;
                                        patientprofiledatacontract.PackageDateFrom = package.ActiveDate.ToString();
                                        patientprofiledatacontract.PackageDateTo = package.ExpiryDate.ToString();
                                        patientprofiledatacontract.TotalVideoCalls = insuranceProduct.VideoCallLimit.ToString();
                                        patientprofiledatacontract.TotalVoiceCalls = insuranceProduct.VoiceCallLimit.ToString();
                                        patientprofiledatacontract.PackageId = insuranceProduct.Id.ToString();
                                        patientprofiledatacontract.PackageStatus = "Active";
                                        patientprofiledatacontract.PackagePrice = insuranceProduct.Price;
                                    }

                                    else
                                    {
                                        patientprofiledatacontract.TotalVideoCalls = "0";
                                        patientprofiledatacontract.TotalVoiceCalls = "0";
                                        patientprofiledatacontract.PackageId = "0";
                                        patientprofiledatacontract.PackageStatus = "NonActive Package null";
                                        patientprofiledatacontract.VideoCalls = "0";
                                        patientprofiledatacontract.VoiceCalls = "0";
                                        patientprofiledatacontract.PackageSubscribed = "None";
                                        patientprofiledatacontract.PackageDateFrom = " ";
                                        patientprofiledatacontract.PackageDateTo = " ";
                                        patientprofiledatacontract.PackagePrice = " ";

                                    }
                                }
                                else
                                {
                                    // The three no-package branches write different zero strings
                                    // for the video counts: "0" when the package is null, "00"
                                    // when it has expired, "000" when there are no subscriptions.
                                    // A client can tell from the value which case filled the
                                    // profile.
                                    patientprofiledatacontract.TotalVideoCalls = "00";
                                    patientprofiledatacontract.TotalVoiceCalls = "0";
                                    patientprofiledatacontract.PackageId = "0";
                                    patientprofiledatacontract.PackageStatus = "NonActive date issue";
                                    patientprofiledatacontract.VideoCalls = "00";
                                    patientprofiledatacontract.VoiceCalls = "0";
                                    patientprofiledatacontract.PackageSubscribed = "None";
                                    patientprofiledatacontract.PackageDateFrom = " ";
                                    patientprofiledatacontract.PackageDateTo = " ";
                                    patientprofiledatacontract.PackagePrice = " ";
                                }
                            }
                        }

                        else
                        {
                            // No qualifying subscriptions: the package fields are set to their
                            // empty defaults so the client always gets every field filled.
                            patientprofiledatacontract.TotalVideoCalls = "000";
                            patientprofiledatacontract.TotalVoiceCalls = "0";
                            patientprofiledatacontract.PackageId = "0";
                            patientprofiledatacontract.PackageStatus = "NonActive no Package";
                            patientprofiledatacontract.VideoCalls = "000";
                            patientprofiledatacontract.VoiceCalls = "0";

                            patientprofiledatacontract.PackageSubscribed = "None";
                            patientprofiledatacontract.PackageDateFrom = " ";
                            patientprofiledatacontract.PackageDateTo = " ";
                            patientprofiledatacontract.PackagePrice = " ";
                        }

                        patientprofiledatacontract.MobileNumber = pp.MobileNumber;

                        // Profile-level success, separate from the login-level code set below.
                        patientprofiledatacontract.Message = "Success";
                        patientprofiledatacontract.ResponseCode = "0000";
                    }
                    else
                    {
                        // Only the inner profile is marked as failed. The outer login result below
                        // still reports success.
                        patientprofiledatacontract.Message = "Fail";
                        patientprofiledatacontract.ResponseCode = "0001";
                    }
                    // The login result shows "0000" whenever the password matched. A client must
                    // check CustomerProfile.ResponseCode to learn whether profile data is present.
                    logindatacontract.ResponseCode = "0000";
                    logindatacontract.Message = "Success";
                    logindatacontract.CustomerProfile = patientprofiledatacontract;

                }
                else
                {
                    // A wrong password and a malformed stored hash both end up here, because the
                    // verifier returns false for both.
                    logindatacontract.Message = "Invalid username or password";
                    logindatacontract.ResponseCode = "0001";
                }
                // Both a matched and a failed password return here. The unknown-user case uses the
                // return below instead.
                wrp.LoginResult = logindatacontract;
                return wrp;
            }
            wrp.LoginResult = logindatacontract;
            return wrp;
        }



        /// <summary>
        /// Reads nine reference lists in a fixed order: countries with cities, diseases, allergies,
        /// trending topics, categories, medicines, company codes, doctor slots, products and
        /// payment banks. Each list is mapped into its contract list on one reply object.
        /// </summary>
        [HttpPost]
        [Route("GetDetails")]
        [ProducesResponseType(typeof(WrapResponse), 200)]
        public IActionResult GetDetails(Paramsauth param)
        {
            GetDetails getDetails = new GetDetails();
            // The key is compared to a fixed string before any database work. A mismatch returns
            // only "Invalid key" with no lists.
            if (param.Key == "YOUR_API_KEY")
            {
                context = new mangemen_norvefenContext();
                getDetails.CountryDetails = new List<CountryDetailsContract>();
                // Include loads each country's cities with the countries, so the inner loop reads
                // them without more queries.
                var CountryList = context.CountryNames.Include(c => c.CityNames1s).ToList();
                // Every section below writes Message and ResponseCode on the same object, so only
                // the last section's outcome survives. For example, if there are no countries but
                // payment banks exist, the reply still says "Success"/"0000". If only the bank
                // list is empty, it says "Failed(PaymentDetails)" even though the other lists are
                // filled.
                if (CountryList.Count > 0)
                {
                    foreach (var Country in CountryList)
                    {
                        CountryDetailsContract CountryDetailsContract = new CountryDetailsContract();
                        List<CityContract> cityLists = new List<CityContract>();
                        CountryDetailsContract.Countryid = Country.Id.ToString();
                        CountryDetailsContract.CountryName = Country.CountryName1;
                        foreach (var city in Country.CityNames1s)
                        {

                            // A country with no cities still gets an entry, with an empty
                            // CityModels list.
                            cityLists.Add(new CityContract() { CityId = city.Cityid, CityName = city.Name });
                        }
                        CountryDetailsContract.CityModels = cityLists;
                        getDetails.CountryDetails.Add(CountryDetailsContract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(Country)";
                    getDetails.ResponseCode = "0001";
                }


                getDetails.DiseaseDetails = new List<DiseaseContract>();
                var DList = context.DiseaseLists.ToList();
                if (DList.Count > 0)
                {
                    foreach (var Disease in DList)
                    {
                        DiseaseContract contract = new DiseaseContract();
                        contract.DiseaseId = Disease.Id;
                        contract.DiseaseName = Disease.Disease;
                        getDetails.DiseaseDetails.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(Disease)";
                    getDetails.ResponseCode = "0001";

                }


                getDetails.AllergyDetails = new List<AllergyContract>();
                List<AllergiesList> AList = context.AllergiesLists.ToList();
                if (AList.Count > 0)
                {
                    foreach (var allergies in AList)
                    {
                        AllergyContract contract = new AllergyContract();
                        contract.AllergyId = allergies.Id;
                        contract.AllergyName = allergies.Allergy;
                        getDetails.AllergyDetails.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(Allergy)";
                    getDetails.ResponseCode = "0001";

                }

                getDetails.TrendDiseaseDetails = new List<TrendDiseaseContract>();
                // Only trending topics with Status "Active" and Type "TrendingTopic" are sent,
                // highest Id first.
                List<TrendingTopic> trendDList = context.TrendingTopics.Where(x => x.Status == "Active" && x.Type == "TrendingTopic").OrderByDescending(x => x.Id).ToList();
                if (trendDList.Count > 0)
                {
                    foreach (var trendDisease in trendDList)
                    {
                        TrendDiseaseContract contract = new TrendDiseaseContract();
                        contract.TrenddiseaseId = trendDisease.Id;
                        contract.TrenddiseaseName = trendDisease.TopicName;
                        contract.Trenddiseaseurl = trendDisease.Topicpicurl;
                        getDetails.TrendDiseaseDetails.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(TrendDisease)";
                    getDetails.ResponseCode = "0001";

                }
                //Category
                getDetails.CategoryDetails = new List<DiseaseCategoryContract>();
                List<DeiseaseCategory> CatList = context.DeiseaseCategories.ToList();
                if (CatList.Count > 0)
                {
                    foreach (var Category in CatList)
                    {
                        DiseaseCategoryContract contract = new DiseaseCategoryContract();
                        contract.CategoryId = Category.Id;
                        contract.CategoryName = Category.CategoryName;
                        contract.CategoryUrl = Category.Categoryurl;
                        getDetails.CategoryDetails.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(CategoryDisease)";
                    getDetails.ResponseCode = "0001";

                }

                getDetails.MediceneDetails = new List<MedicineContract>();
                List<MedicineName> MList = context.MedicineNames.ToList();
                if (MList.Count > 0)
                {
                    foreach (var Medicine in MList)
                    {
                        MedicineContract contract = new MedicineContract();
                        contract.MedicineId = Medicine.Id;
                        contract.MedicineName = Medicine.MedicineName1;
                        getDetails.MediceneDetails.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(Medicine)";
                    getDetails.ResponseCode = "0001";
                }

                getDetails.CompanyCode = new List<CompanycodeContract>();
                List<CompanyCode> CCList = context.CompanyCodes.ToList();
                if (CCList.Count > 0)
                {
                    foreach (var CompanyCode in CCList)
                    {
                        CompanycodeContract contract = new CompanycodeContract();
                        contract.Id = CompanyCode.Id;
                        contract.Code = CompanyCode.Code;
                        contract.Company = CompanyCode.Company;
                        contract.CheckStatus = CompanyCode.Status;
                        getDetails.CompanyCode.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(CompanyCode)";
                    getDetails.ResponseCode = "0001";

                }

                getDetails.DoctorSlots = new List<DoctorSlotContract>();
                List<DoctorSlot> DoctorSlotsList = context.DoctorSlots.ToList();
                if (DoctorSlotsList.Count > 0)
                {
                    foreach (var DoctorSlot in DoctorSlotsList)
                    {
                        DoctorSlotContract contract = new DoctorSlotContract();
                        contract.Id = DoctorSlot.Id;
                        contract.Time = DoctorSlot.Time;
                        getDetails.DoctorSlots.Add(contract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(DoctorSlots)";
                    getDetails.ResponseCode = "0001";

                }

                getDetails.ProductDetails = new List<ProductContract>();
                // Only products whose Packagetype is "Digital" are listed here. Login, in
                // contrast, drops only "Portal" subscriptions.
                List<InsuranceProduct> insuranceProducts = context.InsuranceProducts.Where(x => x.Packagetype == "Digital").ToList();
                if (insuranceProducts.Count > 0)
                {
                    foreach (var pr in insuranceProducts)
                    {
                        ProductContract productContract = new ProductContract();
                        productContract.Id = pr.Id;
                        productContract.Price = pr.Price;
                        // A call limit equal to 200000 is shown as the text "Unlimited". Any other
                        // value is sent as its number, for example 30 becomes "30".
                        if (pr.VoiceCallLimit == 200000)
                        {
                            productContract.VoiceCallLimit = "Unlimited";
                        }
                        else
                        {
                            productContract.VoiceCallLimit = pr.VoiceCallLimit.ToString();
                        }
                        if (pr.VideoCallLimit == 200000)
                        {
                            productContract.VideoCallLimit = "Unlimited";
                        }
                        else
                        {
                            productContract.VideoCallLimit = pr.VideoCallLimit.ToString();
                        }
                        productContract.Description = pr.Description;
                        productContract.Duration = pr.Duration;
                        productContract.AddOnFeatures = pr.Addonfeatures;
                        getDetails.ProductDetails.Add(productContract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(ProductDetails)";
                    getDetails.ResponseCode = "0001";

                }

                getDetails.PaymentDetails = new List<BankDetailsContract>();
                List<PaymentBankDetail> paymentBankDetails = context.PaymentBankDetails.ToList();
                if (paymentBankDetails.Count > 0)
                {
                    foreach (var pb in paymentBankDetails)
                    {
                        BankDetailsContract bankDetailsContract = new BankDetailsContract();
                        bankDetailsContract.id = pb.Id;
                        bankDetailsContract.Logo = pb.Logo;
                        bankDetailsContract.Name = pb.Name;
                        getDetails.PaymentDetails.Add(bankDetailsContract);
                        getDetails.Message = "Success";
                        getDetails.ResponseCode = "0000";
                    }
                }
                else
                {
                    getDetails.Message = "Failed(PaymentDetails)";
                    getDetails.ResponseCode = "0001";
                }

                WrapResponse wrap = new WrapResponse();
                wrap.GetDetailsResult = getDetails;
                // A valid key always gets HTTP 200. Any failure is reported only through the
                // overwritten ResponseCode inside the wrapper.
                return Ok(value: wrap);
            }
            else
            {
                getDetails.Message = "Invalid key";
                getDetails.ResponseCode = "0001";
            }

            // The invalid-key reply uses the same wrapper shape and status as a success, with all
            // lists left null.
            WrapResponse wrp = new WrapResponse();
            wrp.GetDetailsResult = getDetails;

            return Ok(value: wrp);
        }

        /// <summary>
        /// Lists doctors whose Status is "Approved" and whose portal status is "Approved" or
        /// "TempApproved". Each doctor costs three more queries: the average rating, the user
        /// account for the email, and the first qualification.
        /// </summary>
        [HttpPost]
        [Route("DoctorList")]
        public WrapDoctorlist DoctorList(ParamsauthDoctor param)

        {
            WrapDoctorlist wraperList = new WrapDoctorlist();
            context = new mangemen_norvefenContext();
            DoctorListResult doctorwrap = new DoctorListResult();
            doctorwrap.Doctorprofiles = new List<DoctorProfileDataContract1>();

            // The context is created before the key check, so a request with a wrong key still
            // creates one. Dispose releases it as usual.
            if (param.Key == "YOUR_API_KEY")
            {


                // Include loads DoctorSpecialty, which the mapping below reads through
                // doc.DoctorSpecialty.Description.
                var doctorProfiles = context.DoctorProfiles.Include(d => d.DoctorSpecialty).Where(x=>x.Status== "Approved" && (x.ForPortalStatus == "Approved" || x.ForPortalStatus == "TempApproved")).ToList();
                if (doctorProfiles.Count > 0)
                {
                    foreach (var doc in doctorProfiles)
                    {
                        // The cast to float? makes Average return null, not throw, when the doctor
                        // has no feedback, and ?? turns that into 0. Ratings 4 and 5 give 4.5, and
                        // no ratings give 0.
                        var rate = context.FeedBacks.Where(x => x.DoctorId == doc.ApplicationUserId).Average(a => (float?)a.RatingPoints) ?? 0;
                        var aspUser = context.AspNetUsers.Where(a => a.Id == doc.ApplicationUserId).FirstOrDefault();
                        // Only the first qualification row is used for Education and
                        // EducationInstitute; both stay null when the doctor has none.
                        var doctorQualification = context.DoctorQualificationNews.Where(x => x.DoctorProfileId == doc.ApplicationUserId).FirstOrDefault();
                        // The email stays empty when no user account matches the doctor's
                        // ApplicationUserId.
                        string email = "";
                        Single rateTo = 0;
                        if (aspUser != null)
                        {
                            email = aspUser.Email.ToString();
                        }

                        if (rate == 0)
                        {
                            rateTo = rate;
                        }
                        else
                        {
                            rateTo = rate;
                        }

                        DoctorProfileDataContract1 doctorProfileData = new DoctorProfileDataContract1();
                        doctorProfileData.ApplicationUserId = doc.ApplicationUserId;
                        doctorProfileData.DoctorSpecialty = doc.DoctorSpecialty.Description.ToString();
                        doctorProfileData.Education = doctorQualification?.Title;
                        doctorProfileData.EducationInstitute = doctorQualification?.Institute;
                        doctorProfileData.FirstName = doc.FirstName;
                        doctorProfileData.ImgLink = doc.ImgLink;
                        doctorProfileData.LastName = doc.LastName;
                        doctorProfileData.CountryId = doc.Country;
                        // The rating is sent as the float's ToString, so 4.5 becomes "4.5" under
                        // an invariant-style culture. The decimal separator follows the server's
                        // current culture.
                        doctorProfileData.Rate = rateTo.ToString();
                        doctorProfileData.OnlineDoctor = doc.OnlineDoctor.ToString();
                        doctorProfileData.Email = email;
                        doctorProfileData.Status = doc.Status;
                        doctorProfileData.Experience = doc.Experience;
                        doctorProfileData.Allqualifications = doc.Allqualifications.ToString();
                        doctorProfileData.CityId = doc.City;
                        doctorProfileData.DetailedInformation = doc.DetailedInformation;
                        doctorProfileData.Dutytime = doc.DoctorDutyTime.ToString();
                        // Success is set once per doctor added, so it holds whenever the approved
                        // list has at least one doctor.
                        doctorwrap.Message = "Success";
                        doctorwrap.ResponseCode = "0000";
                        doctorwrap.Doctorprofiles.Add(doctorProfileData);
                    }
                }
                else
                {
                    // "0001" here means the query found no approved doctors, not that the request
                    // was rejected.
                    doctorwrap.Message = "No Doctor Found";
                    doctorwrap.ResponseCode = "0001";
                }
            }
            else
            {
                // A wrong key leaves Doctorprofiles as the empty list created above, not null.
                doctorwrap.Message = "Invalid key";
                doctorwrap.ResponseCode = "0001";
            }

            wraperList.DoctorListResult = doctorwrap;
            return wraperList;
        }

        /// <summary>
        /// Checks a password against an ASP.NET Identity v2 hash: base64 of a 0x00 format marker,
        /// a 16-byte salt and a 32-byte PBKDF2-HMAC-SHA1 subkey from 1000 iterations. A malformed
        /// hash gives false.
        /// </summary>
        private bool VerifyHashedPassword(string hashedPassword, string password)
        {
            byte[] decoded;
            try
            {
                // Text that is not valid base64 throws FormatException, which is caught and turned
                // into a plain mismatch.
                decoded = Convert.FromBase64String(hashedPassword);
            }
            catch (Exception)
            {
                return false;
            }
            // 49 bytes is 1 marker + 16 salt + 32 subkey. A hash of any other length or with a
            // non-zero first byte is rejected before any key derivation, and so is a null
            // password.
            if (decoded.Length != 49 || decoded[0] != 0x00 || password == null)
            {
                return false;
            }
            // The range 1..17 takes bytes 1 to 16 as the salt. The iteration count, hash algorithm
            // and 32-byte output must match the values the stored hash was made with, or every
            // comparison fails.
            byte[] subkey = Rfc2898DeriveBytes.Pbkdf2(password, decoded[1..17], 1000, HashAlgorithmName.SHA1, 32);
            // decoded[17..] is the remaining 32 bytes. FixedTimeEquals takes the same time
            // wherever the first differing byte lies, and returns false for arrays of unequal
            // length.
            return CryptographicOperations.FixedTimeEquals(subkey, decoded[17..]);
        }

        /// <summary>
        /// MVC calls this when it releases the controller at the end of the request.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional covers the case where no action assigned a context before
            // disposal. Each action assigns the field only once, so one context is released per
            // request.
            context?.Dispose();
        }

    }
}
