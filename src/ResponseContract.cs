/*
 * Declares the response and notification shapes exchanged as serialized messages, as classes
 * nested in one outer class with almost no logic. Most results pair a string ResponseCode and
 * Message with one or more lists of detail records, and Wrap* classes add a single outer property
 * whose name is the key the result sits under. Several wrappers reuse one inner result type under
 * different keys, and detail types such as DoctorProfileDataContract1 and
 * ConsultationPrescribeDetails1 are shared by several results and notification payloads. Only
 * GetBlogs and FamilyMemberDetailsResponse have constructors; every other property starts at null
 * or 0 until assigned.
 */
using System;
using System.Collections.Generic;

namespace RennoVex
{
    /// <summary>
    /// ResponseContract has no members of its own; every type here is nested inside it, so code
    /// elsewhere names them as ResponseContract.TypeName.
    /// </summary>
    public class ResponseContract
    {
        #region GetMedicineCategoryAPI

        /// <summary>
        /// Wrappers like this hold one property whose name is the outer key; a deserializer that
        /// binds by member name fills it only when the payload key matches that name exactly,
        /// otherwise it stays null.
        /// </summary>
        public class WrapGetMedicineCategory
        {
            public GetMedicineCategoryContract GetMedicineCategoryResult { get; set; }
        }

        /// <summary>
        /// Status pair plus the category list; the list is null, not empty, whenever the producer
        /// leaves it unassigned, so readers must test for null before iterating.
        /// </summary>
        public class GetMedicineCategoryContract
        {
            /// <summary>
            /// The class has no DataContract attribute, so DataContractSerializer serializes every
            /// public read/write property whether marked DataMember or not; adding DataContract
            /// would make membership opt-in and drop any unmarked property.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ResponseMessage { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<GetMedicineCategoryContractDetails> GetMedicineCategoryContractDetails { get; set; }


        }

        /// <summary>
        /// Every value is a string, so a dose such as Morning or a count such as NoOfDays arrives
        /// as text like "2" or "5" and must be parsed by the reader; a missing value is null, not
        /// 0.
        /// </summary>
        public class GetMedicineCategoryContractDetails
        {
            [System.Runtime.Serialization.DataMember]
            public string CategoryName { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string Morning { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string Day { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string Night { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string NoOfDays { get; set; }


        }

        #endregion

        /// <summary>
        /// Blog list result with a constructor, unlike most results here, so a freshly built
        /// instance serializes an empty list and an empty Message instead of nulls.
        /// </summary>
        public class GetBlogs
        {

            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<Models.Blog> Blogs { get; set; }
            /// <summary>
            /// ResponseCode is not set here and stays null until the caller assigns it.
            /// </summary>
            public GetBlogs()
            {

                Message = "";
                // Starting from an empty list lets the producer call Add directly with no null
                // check, and a reply with no blogs still carries an empty list.
                Blogs = new List<Models.Blog>();

            }
        }

        #region GetFamilyMembersForParent
        /// <summary>
        /// No constructor, so FamilyMembersForParentDetails is null until assigned;
        /// FamilyMemberDetailsResponse below does initialize its fields.
        /// </summary>
        public class GetFamilyMembersForParentResponse
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<FamilyMembersForParentDetails> FamilyMembersForParentDetails { get; set; }
        }

        public class FamilyMembersForParentDetails
        {
            /// <summary>
            /// Id is the only member of this class without DataMember; that changes nothing while
            /// the class lacks DataContract, but adding DataContract would drop Id from
            /// DataContractSerializer output.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// ChildId is a string while Id is an int, so comparing the two kinds of id needs a
            /// conversion.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string ChildId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ChildName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ParentName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Relation { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

            /// <summary>
            /// Both timestamps are plain strings, so no date parsing or format check happens in
            /// this type.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string DatetimeRequest { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DatetimeApproved { get; set; }

        }

        #endregion

        #region GetFamilyMemberDetailsResponse
        /// <summary>
        /// A single family-link record flattened beside the status pair, rather than a list of
        /// details.
        /// </summary>
        public class FamilyMemberDetailsResponse
        {
			/// <summary>
			/// Gives Id 0 and every detail string "", so a reply built from a new instance
			/// serializes empty strings instead of nulls for those fields; ResponseCode and Message
			/// are not set and stay null for the caller to fill.
			/// </summary>
			public FamilyMemberDetailsResponse()
			{
                Id = 0;
                ChildName = "";
                ParentName = "";
                Relation = "";
                Status = "";
                DatetimeRequest = "";
                DatetimeApproved = "";
			}

			[System.Runtime.Serialization.DataMember]
			public string ResponseCode { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
			public int Id { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string ChildName { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string ParentName { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string Relation { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string Status { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string DatetimeRequest { get; set; }

			[System.Runtime.Serialization.DataMember]
			public string DatetimeApproved { get; set; }
		}
        #endregion

        #region

        /// <summary>
        /// Four lowercase string members; the property names are the serialized keys as written, so
        /// producer and reader must use the same lowercase spelling.
        /// </summary>
        public class Responsetestfirebase
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string fullname { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string phone { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string status { get; set; }
        }

        #endregion

        #region Master Entries Response

        /// <summary>
        /// Uses the same key GetDetailsResult as WrapGetDetails further down but holds GetDetails
        /// instead of GetDetailsDoctor; the key alone cannot tell the two payloads apart, so the
        /// caller must pick the wrapper.
        /// </summary>
        public class WrapResponse
        {
            public GetDetails GetDetailsResult { get; set; }
        }

        /// <summary>
        /// Lookup data returned in one reply: ten lists of reference entries, each null unless the
        /// producer sets it, so a reply may fill only some of them.
        /// </summary>
        public class GetDetails
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            /// <summary>
            /// Countries carry their cities through CountryDetailsContract.CityModels, so this one
            /// list holds both levels.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public List<CountryDetailsContract> CountryDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DiseaseContract> DiseaseDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<TrendDiseaseContract> TrendDiseaseDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DoctorSlotContract> DoctorSlots { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DiseaseCategoryContract> CategoryDetails { get; set; }

            /// <summary>
            /// The serialized key is spelled MediceneDetails; renaming the property changes the key
            /// that readers match on.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public List<MedicineContract> MediceneDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<AllergyContract> AllergyDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<CompanycodeContract> CompanyCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<ProductContract> ProductDetails { get; set; }
            /// <summary>
            /// The key PaymentDetails differs from the element type BankDetailsContract; only the
            /// property name reaches the serialized output.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public List<BankDetailsContract> PaymentDetails { get; set; }

        }

        /// <summary>
        /// No member is marked DataMember and the class has no DataContract, so
        /// DataContractSerializer writes all seven public properties; call limits, price and
        /// duration are strings, not numbers.
        /// </summary>
        public class ProductContract
        {
            public int Id { get; set; }

            public string Description { get; set; }

            public string VoiceCallLimit { get; set; }

            public string VideoCallLimit { get; set; }

            public string Price { get; set; }

            public string AddOnFeatures { get; set; }

            public string Duration { get; set; }


        }

        /// <summary>
        /// id is declared Int32, the same type as int, and is lowercase, so its key differs in case
        /// from the Id used by other contracts here.
        /// </summary>
        public class BankDetailsContract
        {
            public Int32 id { get; set; }


            public string Name { get; set; }

            public string Logo { get; set; }
        }

        /// <summary>
        /// Defines the <see cref="DoctorSlotContract" />.
        /// </summary>
        public class DoctorSlotContract
        {

            /// <summary>
            /// Slots pair an integer Id with a Time string; nothing here enforces a format or an
            /// order for Time.
            /// </summary>
            public int Id { get; set; }

            public string Time { get; set; }
        }

        #endregion

        #region "Doctor List"
        /// <summary>
        /// Defines the <see cref="WrapDoctorlist" />.
        /// </summary>
        public class WrapDoctorlist
        {
            /// <summary>
            /// Gets or sets the DoctorListResult.
            /// </summary>
            public DoctorListResult DoctorListResult { get; set; }
        }

        /// <summary>
        /// Defines the <see cref="DoctorListResult" />.
        /// </summary>
        public class DoctorListResult
        {
            /// <summary>
            /// ResponseCode is a string, as it is in every result in this file, so callers compare
            /// text rather than numbers.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            /// <summary>
            /// Gets or sets the Message.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            /// <summary>
            /// Gets or sets the Doctorprofiles.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public List<DoctorProfileDataContract1> Doctorprofiles { get; set; }
        }

        #endregion

        #region DoctorAppointmentList
        /// <summary>
        /// Entries are DoctorAppointmentListdataResult, which carries patient name and id instead
        /// of the doctor profile fields of AppointmentListdataResult.
        /// </summary>
        public class DoctorAppointmentListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorAppointmentListdataResult> AppointmentList { get; set; }
        }
        #endregion

        #region AppointmentList
        /// <summary>
        /// The key is CustomerAppointmentResult, not the inner type name AppointmentListResult;
        /// binding goes by property name.
        /// </summary>
        public class WrapCustomerAppointment
        {
            public AppointmentListResult CustomerAppointmentResult { get; set; }
        }

        /// <summary>
        /// AppointmentList is null when unassigned; each entry flattens the doctor's profile into
        /// the appointment row.
        /// </summary>
        public class AppointmentListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<AppointmentListdataResult> AppointmentList { get; set; }
        }
        #endregion

        #region QuestionList
        /// <summary>
        /// Key CustomerQuestionResult wraps QuestionListResult.
        /// </summary>
        public class WrapCustomerQuestion
        {
            public QuestionListResult CustomerQuestionResult { get; set; }
        }

        /// <summary>
        /// Entries are QuestionListDataResult, which add answer and doctor fields to the shorter
        /// PatientQuestionListDataResult shape.
        /// </summary>
        public class QuestionListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<QuestionListDataResult> QuestionList { get; set; }
        }
        #endregion


        #region PatientQuestionList
        /// <summary>
        /// Status pair plus a list of PatientQuestionListDataResult, each with four string fields
        /// and no answer data.
        /// </summary>
        public class PatientQuestionListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }


            [System.Runtime.Serialization.DataMember]
            public List<PatientQuestionListDataResult> PatientQuestionList { get; set; }
        }

        /// <summary>
        /// id is a lowercase string here, so the serialized key is id, not Id, and numeric use
        /// needs parsing.
        /// </summary>
        public class PatientQuestionListDataResult
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Question { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string QuestionDate { get; set; }

        }
        #endregion

        #region PatientQuestionListDataResult
        /// <summary>
        /// Answer, AnswerDate and the doctor fields are strings that stay null when the producer
        /// leaves them unset, so a question without an answer still fits this shape.
        /// </summary>
        public class QuestionListDataResult
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Question { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Answer { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

            /// <summary>
            /// Doctorpic is plain text; nothing here checks that it forms a URL or path.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Doctorpic { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string QuestionDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AnswerDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorEducation { get; set; }

        }
        #endregion

        #region ConsultationList
        /// <summary>
        /// This wrapper and the next hold the same ConsultationResult; only the outer key differs,
        /// CustomerConsultationResult here and CustomerConsultationWithDateResult below.
        /// </summary>
        public class WrapCustomerConsultation
        {
            public ConsultationResult CustomerConsultationResult { get; set; }
        }
		/// <summary>
		/// Same inner type as WrapCustomerConsultation under the key
		/// CustomerConsultationWithDateResult; reading a payload through the other wrapper leaves
		/// the property null.
		/// </summary>
		public class WrapCustomerConsultationWithDate
		{
			public ConsultationResult CustomerConsultationWithDateResult { get; set; }
		}

		/// <summary>
		/// ConusltationList is the serialized key as spelled; entries are
		/// ConsultationDataContract1, which name the doctor.
		/// </summary>
		public class ConsultationResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<ConsultationDataContract1> ConusltationList { get; set; }
        }

        /// <summary>
        /// Same ConusltationList key as ConsultationResult but with ConsultationDataContract2
        /// entries, which name the patient instead of the doctor; the key does not tell the two
        /// apart, so the reader must choose the result type.
        /// </summary>
        public class DoctorConsultationResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<ConsultationDataContract2> ConusltationList { get; set; }
        }

        /// <summary>
        /// A consultation record with nine string fields plus Consultationdetails, the list of
        /// per-medicine dosing lines.
        /// </summary>
        public class ConsultationDataContract1
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Diagnosis { get; set; }

            /// <summary>
            /// Compliant is the serialized key as spelled; the same key appears in
            /// NotificationConsultationContract and ConsultationDataContract2, so a rename has to
            /// be made in all three to keep them matching.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Compliant { get; set; }


            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Prescription { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Tests { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Remarks { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationType { get; set; }

			/// <summary>
			/// Each entry is a ConsultationPrescribeDetails1; the list is null, not empty, when
			/// unassigned.
			/// </summary>
			[System.Runtime.Serialization.DataMember]
            public List<ConsultationPrescribeDetails1> Consultationdetails { get; set; }
        }

        /// <summary>
        /// Same members as ConsultationDataContract1 except that the line list is keyed
        /// Prescriptiondetails instead of Consultationdetails; it travels as the body of
        /// notifyPrescription and of aps.
        /// </summary>
        public class NotificationConsultationContract
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Diagnosis { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Compliant { get; set; }


            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Prescription { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Tests { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Remarks { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationType { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<ConsultationPrescribeDetails1> Prescriptiondetails { get; set; }
        }

        /// <summary>
        /// Same shape as ConsultationDataContract1 with PatientName in place of DoctorName; it is
        /// the entry type of DoctorConsultationResult.
        /// </summary>
        public class ConsultationDataContract2
        {
            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Diagnosis { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Compliant { get; set; }


            [System.Runtime.Serialization.DataMember]
            public string PatientName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Prescription { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Tests { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Remarks { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ConsultationType { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<ConsultationPrescribeDetails1> Consultationdetails { get; set; }
        }

        /// <summary>
        /// One prescribed medicine line with all values as strings; its keys are lowercase
        /// (morning, day, night, noOfDays) while GetMedicineCategoryContractDetails uses
        /// capitalized ones, so the two shapes cannot share one mapping by name.
        /// </summary>
        public class ConsultationPrescribeDetails1
        {

            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string medicineName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string night { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string morning { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string day { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string noOfDays { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string additionalNotes { get; set; }
        }
        #endregion

        /// <summary>
        /// This wrapper and the next both hold DoctorSlotsResult under the singular key
        /// CheckDoctorSlotResult and the plural CheckDoctorSlotsResult; the wrong wrapper leaves
        /// the inner result null.
        /// </summary>
        public class WrapDoctorSlotResult
        {
            public DoctorSlotsResult CheckDoctorSlotResult { get; set; }
        }

        /// <summary>
        /// Plural-key counterpart of WrapDoctorSlotResult, holding the same DoctorSlotsResult type.
        /// </summary>
        public class WrapDoctorSlotsResult
        {
            public DoctorSlotsResult CheckDoctorSlotsResult { get; set; }
        }
        /// <summary>
        /// Slot check result with status text next to the usual status pair.
        /// </summary>
        public class DoctorSlotsResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            /// <summary>
            /// DoctorSlots is a single string here, not a list as in GetDetails.DoctorSlots, so
            /// slot data arrives as text in whatever form the producer writes.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string DoctorSlots { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }
        }

        /// <summary>
        /// Only the status pair; the same shape as SimpleResult but a separate type, so the two are
        /// not interchangeable where a type is named.
        /// </summary>
        public class DoctorBookingResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }
        }

        /// <summary>
        /// Property and type share the name SubmitQuestionResult; the property name is the
        /// serialized key.
        /// </summary>
        public class WrapSubmitQuestionResult
        {
            public SubmitQuestionResult SubmitQuestionResult { get; set; }
        }

        public class SubmitQuestionResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }
        }

        #region BookAppointment
        /// <summary>
        /// This wrapper and the next both hold AppointmentResult; the key is BookAppointmentResult
        /// here and BookAppointmentNewResult below.
        /// </summary>
        public class WrapAppointmentResult
        {
            public AppointmentResult BookAppointmentResult { get; set; }
        }

        /// <summary>
        /// Same inner AppointmentResult under the key BookAppointmentNewResult.
        /// </summary>
        public class WrapAppointmentNewResult
        {
            public AppointmentResult BookAppointmentNewResult { get; set; }
        }

        /// <summary>
        /// Echoes the booked appointment's summary as strings beside the status pair; dates and
        /// time are passed through unparsed.
        /// </summary>
        public class AppointmentResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentType { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentTime { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string BookingDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentMedium { get; set; }
        }


        /// <summary>
        /// One appointment row with eighteen string fields, flattening the doctor's id, email,
        /// status, rating, name, image, speciality, experience, institute and education beside the
        /// booking fields; it is also the body of notifyBookingAppointment and
        /// notifyBookingAppointmentios.
        /// </summary>
        public class AppointmentListdataResult
        {
            [System.Runtime.Serialization.DataMember]
            public string AppointmentId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentType { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorEmail { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorStatus { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string DoctorRating { get; set; }
            
            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorImage { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorSpeciality { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorExperience { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorInstitute { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorEducation { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentTime { get; set; }

            /// <summary>
            /// UpdatedAppointmentDate and AppointmentDate travel side by side; nothing in this type
            /// picks which one a reader should use.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string UpdatedAppointmentDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string BookingDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentMedium { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }
        }

        /// <summary>
        /// Counterpart of AppointmentListdataResult that keeps DoctorName but carries PatientName
        /// and PatientId instead of the other doctor fields; it is the body of both doctor booking
        /// notifications.
        /// </summary>
        public class DoctorAppointmentListdataResult
        {
            [System.Runtime.Serialization.DataMember]
            public string AppointmentId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentType { get; set; }

    
            [System.Runtime.Serialization.DataMember]
            public string DoctorName { get; set; }

    

            [System.Runtime.Serialization.DataMember]
            public string PatientName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string PatientId { get; set; }


            [System.Runtime.Serialization.DataMember]
            public string AppointmentTime { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string UpdatedAppointmentDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string BookingDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentDate { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string AppointmentMedium { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

        }

        #endregion


        #region get question count
        /// <summary>
        /// count is a string, so a reader must parse it to get a number, and a missing value is
        /// null rather than 0.
        /// </summary>
        public class QuestionCount
        {
            [System.Runtime.Serialization.DataMember]
            public string count { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }
        }
        #endregion

        /// <summary>
        /// This wrapper and the ten after it all hold SimpleResult under different keys, so those
        /// replies carry only ResponseCode and Message.
        /// </summary>
        public class WrapSubscribePackage
        {
            public SimpleResult SubscribePackageResult { get; set; }
        }

        /// <summary>
        /// The key here is SetStatus with no Result suffix; a payload using any other spelling
        /// leaves the property null.
        /// </summary>
        public class WrapSetStatus
        {
            public SimpleResult SetStatus { get; set; }
        }

        public class WrapForgotPassword
        {
            public SimpleResult ForgotPasswordResult { get; set; }
        }

        public class WrapRaiseClaim
        {
            public SimpleResult RaiseClaimResult { get; set; }
        }

        public class WrapLogout
        {
            public SimpleResult LogoutResult { get; set; }
        }

        public class WrapCheckPatient
        {
            public SimpleResult CheckPatientResult { get; set; }
        }

        public class WrapSendNotifications
        {
            public SimpleResult SendNotificationsResult { get; set; }
        }

        /// <summary>
        /// The key begins with a lowercase letter, updatefreecallResult, and binding depends on
        /// that exact casing.
        /// </summary>
        public class Wrapupdatefreecall
        {
            public SimpleResult updatefreecallResult { get; set; }
        }

        public class WrapNorvefenSdkFeedback
        {
            public SimpleResult NorvefenSdkFeedbackResult { get; set; }
        }

        public class WrapDoctorFeedback
        {
            public SimpleResult DoctorFeedbackResult { get; set; }
        }

        public class WrapChangeDoctorStatus
        {
            public SimpleResult ChangeDoctorStatusResult { get; set; }
        }

        /// <summary>
        /// Shared status-only result; a member added here appears in the reply of each of the
        /// eleven wrappers above.
        /// </summary>
        public class SimpleResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }


        }

        #region ActivateHealthCard
        /// <summary>
        /// Health card activation reply with payment details next to the status pair.
        /// </summary>
        public class ActivateHealthCardResponse
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string TransactionReferenceNumber { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string TransactionType { get; set; }

            /// <summary>
            /// AmountPaid and PackageId are strings, so the amount keeps the producer's text form
            /// with no rounding or currency handling here.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string AmountPaid { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string PackageId { get; set; }


        }
        #endregion

        #region CategoryList
        /// <summary>
        /// Reuses DiseaseCategoryContract, the same entry type as the CategoryDetails lists of
        /// GetDetails and GetDetailsDoctor.
        /// </summary>
        public class CategoryListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DiseaseCategoryContract> CategoryList { get; set; }
        }
        #endregion

        /// <summary>
        /// Shares the status pair with SimpleResult but adds ten package fields, all strings.
        /// </summary>
        public class SimpleResult1
        {
            [System.Runtime.Serialization.DataMember]
            public string PackageSubscribed { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string PackageId { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string PackageStatus { get; set; }
            /// <summary>
            /// TotalVideoCalls and TotalVoiceCalls sit beside VideoCalls and VoiceCalls; all four
            /// are text, so any arithmetic between them needs parsing first, e.g. "10" and "3" must
            /// become 10 and 3 before subtracting.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string TotalVideoCalls { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string TotalVoiceCalls { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string VideoCalls { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string VoiceCalls { get; set; }
            /// <summary>
            /// PackageDateTo is declared before PackageDateFrom; both are strings and nothing here
            /// checks that From comes before To.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string PackageDateTo { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string PackageDateFrom { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string PackagePrice { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }


        }


        /// <summary>
        /// Login-style reply that carries both a Success string and the ResponseCode and Message
        /// pair.
        /// </summary>
        public class JsonResult
        {
            /// <summary>
            /// Success is a string rather than a bool, so readers compare text.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Success { get; set; }

            /// <summary>
            /// The token is an ordinary string member, so anything that serializes or logs this
            /// object writes the token with it.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string AuthToken { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ReturnURL { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ErrorMessage { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }
        }

        #region Doctor Schedule API

        /// <summary>
        /// Groups slots by weekday: each DoctorScheduleList entry has a weekday string and its own
        /// list of DoctorSlots.
        /// </summary>
        public class DoctorScheduleResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorScheduleList> DoctorScheduleList { get; set; }
        }

        /// <summary>
        /// DataContract makes membership opt-in under DataContractSerializer; both properties are
        /// marked so both travel, and any new property needs DataMember or it is left out.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class DoctorScheduleList
        {
            [System.Runtime.Serialization.DataMember]
            public string weekday { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorSlots> DoctorSlots { get; set; }
        }

        /// <summary>
        /// A class named DoctorSlots, distinct from the GetDetails.DoctorSlots list and the
        /// DoctorSlotsResult.DoctorSlots string; Slotid and SlotTime are both strings.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class DoctorSlots
        {
            [System.Runtime.Serialization.DataMember]
            public string Slotid { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string SlotTime { get; set; }
        }
        #endregion

        #region DoctorAboutMeAPI

        /// <summary>
        /// Same opt-in rule as DoctorScheduleList: a property added without DataMember is dropped
        /// by DataContractSerializer.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class DegreeData
        {

            /// <summary>
            /// YearCompleted is text, so no year range or format is enforced.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string YearCompleted { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Institute { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string CountryName { get; set; }

        }
        #endregion

        #region CategoryList

        /// <summary>
        /// The key is CategoryDiseaseDetailsResult, which differs from the inner type name
        /// CategoryDetailResult.
        /// </summary>
        public class WrapCategoryDetailResult
        {
            public CategoryDetailResult CategoryDiseaseDetailsResult { get; set; }
        }
        /// <summary>
        /// Returns two independent lists, sub-category entries with disease text and doctor
        /// profiles; either may be null when unassigned.
        /// </summary>
        public class CategoryDetailResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<CategoryDetailsContract> SubCategoryDetails { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorProfileDataContract1> CategoryDoctorprofiles { get; set; }
        }
        #endregion

        #region Trending Disease List

        /// <summary>
        /// Key TrendingDiseaseDetailsResult wraps the single-object form below.
        /// </summary>
        public class WrapTrendingDetailResult
        {
            public TrendingDetailResult TrendingDiseaseDetailsResult { get; set; }
        }
        /// <summary>
        /// TrendingDiseaseDetails is one object, not a list, holding fixed description, symptoms
        /// and prevention text.
        /// </summary>
        public class TrendingDetailResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public TrendDiseaseDetailsContract TrendingDiseaseDetails { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorProfileDataContract1> TrendingDoctorprofiles { get; set; }
        }

        /// <summary>
        /// Key TrendingDiseaseDetailsNewResult wraps the list form below.
        /// </summary>
        public class WrapTrendingDetailListResult
        {
            public TrendingDetailListResult TrendingDiseaseDetailsNewResult { get; set; }
        }
        /// <summary>
        /// List form of TrendingDetailResult: disease text comes as title and description pairs, so
        /// the number of sections is open rather than fixed at three.
        /// </summary>
        public class TrendingDetailListResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<TrendDiseaseDetail> TrendDiseaseDetailsList { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<DoctorProfileDataContract1> TrendingDoctorprofiles { get; set; }
        }
        #endregion

        #region "DTO"

        /// <summary>
        /// Day and Slots are both strings, so all slots for one day must fit in the single Slots
        /// text; DoctorScheduleList above lists them as separate entries instead.
        /// </summary>
        public class DoctorScheduleContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Day { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Slots { get; set; }
        }

        /// <summary>
        /// Flat, one row per slot: Day repeats on every row next to the slot's id, time and Status.
        /// </summary>
        public class DoctorAvailabilityScheduleContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Day { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Slotid { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string SlotTime { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }
        }

        /// <summary>
        /// Countryid is a string while CityContract.CityId is an int, so ids at the two levels have
        /// different types.
        /// </summary>
        public class CountryDetailsContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Countryid { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string CountryName { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<CityContract> CityModels { get; set; }
        }

        /// <summary>
        /// Only CityId carries DataMember; CityName is unmarked, which makes no difference without
        /// DataContract but would drop it from DataContractSerializer output if DataContract were
        /// added. The same split holds for the disease, allergy, company code, medicine, category
        /// and trend contracts below.
        /// </summary>
        public class CityContract
        {
            [System.Runtime.Serialization.DataMember]
            public int CityId { get; set; }

            public string CityName { get; set; }
        }

        /// <summary>
        /// Integer id and name pair listed under GetDetails.DiseaseDetails.
        /// </summary>
        public class DiseaseContract
        {
            [System.Runtime.Serialization.DataMember]
            public int DiseaseId { get; set; }

            public string DiseaseName { get; set; }
        }

        /// <summary>
        /// Integer id and name pair listed under GetDetails.AllergyDetails.
        /// </summary>
        public class AllergyContract
        {
            [System.Runtime.Serialization.DataMember]
            public int AllergyId { get; set; }

            public string AllergyName { get; set; }
        }

        /// <summary>
        /// Only Id is marked; Code, Company and CheckStatus follow the unmarked pattern described
        /// at CityContract.
        /// </summary>
        public class CompanycodeContract
        {
            [System.Runtime.Serialization.DataMember]
            public int Id { get; set; }

            public string Code { get; set; }
            public string Company { get; set; }
            /// <summary>
            /// CheckStatus is a string whose allowed values this type does not constrain.
            /// </summary>
            public string CheckStatus { get; set; }
        }

        /// <summary>
        /// MedicineContract keys its id as MedicineId, while MedicineNameDataContract1 below uses
        /// Id plus Formula, so the two medicine shapes are not interchangeable by name.
        /// </summary>
        public class MedicineContract
        {
            [System.Runtime.Serialization.DataMember]
            public int MedicineId { get; set; }

            public string MedicineName { get; set; }
        }

        /// <summary>
        /// Category entry shared by GetDetails, GetDetailsDoctor and CategoryListResult.
        /// </summary>
        public class DiseaseCategoryContract
        {
            [System.Runtime.Serialization.DataMember]
            public int CategoryId { get; set; }

            public string CategoryName { get; set; }

            /// <summary>
            /// CategoryUrl is plain text; no URL form is checked here.
            /// </summary>
            public string CategoryUrl { get; set; }
        }

        /// <summary>
        /// Nests everything under a single member named aps whose type is the aps class below,
        /// which carries a NotificationConsultationContract body.
        /// </summary>
        public class SOSMOdelReturn
        {


            [System.Runtime.Serialization.DataMember]
            public aps aps { get; set; }
        }
        /// <summary>
        /// Flat body, title and integer id; the same three members as aps1, as a standalone type.
        /// </summary>
        public class NotificationData
        {
            [System.Runtime.Serialization.DataMember]
            public string body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }
        }



        /// <summary>
        /// Only TrenddiseaseId is marked; Trenddiseaseurl is plain text with no URL check.
        /// </summary>
        public class TrendDiseaseContract
        {
            [System.Runtime.Serialization.DataMember]
            public int TrenddiseaseId { get; set; }

            public string TrenddiseaseName { get; set; }

            public string Trenddiseaseurl { get; set; }
        }

        /// <summary>
        /// Fixed three-section disease text, used as TrendingDetailResult.TrendingDiseaseDetails.
        /// </summary>
        public class TrendDiseaseDetailsContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Diseasedescription { get; set; }

            public string DiseaseSymptoms { get; set; }

            public string DiseasePrevention { get; set; }
        }

        /// <summary>
        /// One titled section; a list of these replaces the three fixed fields of
        /// TrendDiseaseDetailsContract.
        /// </summary>
        public class TrendDiseaseDetail
        {
            [System.Runtime.Serialization.DataMember]
            public string Title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Description { get; set; }
        }

        /// <summary>
        /// Id is a string here, unlike the int ids of the lookup contracts above.
        /// </summary>
        public class CategoryDetailsContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Name { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Diseasedescription { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DiseaseSymptoms { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DiseasePrevention { get; set; }
        }

        /// <summary>
        /// DataContract makes membership opt-in and all eighteen properties are marked, so all are
        /// written and a new property needs DataMember. Used in lists by the doctor list, category
        /// and trending results, and as a single object by SDKlogincontract.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class DoctorProfileDataContract1
        {
            [System.Runtime.Serialization.DataMember]
            public string ApplicationUserId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DoctorSpecialty { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string FirstName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ImgLink { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string LastName { get; set; }

            /// <summary>
            /// CountryId and CityId are strings here while CityContract.CityId is an int, so
            /// matching a profile to a city entry needs a conversion.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string CountryId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string CityId { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string OnlineDoctor { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

            /// <summary>
            /// Rate is text, so sorting or comparing must parse it first; as strings "10" sorts
            /// before "9".
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public string Rate { get; set; }


            [System.Runtime.Serialization.DataMember]
            public string Email { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Experience { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Education { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string EducationInstitute { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string DetailedInformation { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Allqualifications { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Dutytime { get; set; }

			/// <summary>
			/// Entries are DoctorScheduleContract, where each day's slots are one string.
			/// </summary>
			[System.Runtime.Serialization.DataMember]
			public List<DoctorScheduleContract> DoctorSchedule { get; set; }
        }




        #endregion

        /// <summary>
        /// Same key GetDetailsResult as WrapResponse but inner GetDetailsDoctor; a payload read
        /// through the other wrapper could bind only the members both share, ResponseCode, Message,
        /// CountryDetails and CategoryDetails.
        /// </summary>
        public class WrapGetDetails
        {
            public GetDetailsDoctor GetDetailsResult { get; set; }
        }
        /// <summary>
        /// Lookup lists of degrees, countries, categories, days and specialities, each null unless
        /// set.
        /// </summary>
        public class GetDetailsDoctor
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DegreeContract> DegreeDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<CountryDetailsContract> CountryDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DiseaseCategoryContract> CategoryDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<DayContract> Days { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<SpecialityContract> Speciality { get; set; }
        }

        /// <summary>
        /// Opt-in via DataContract with all three members marked; Id is an int and Formula is free
        /// text.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class MedicineNameDataContract1
        {
            [System.Runtime.Serialization.DataMember]
            public string MedicineName { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int Id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Formula { get; set; }
        }

        #region ConsultationDetails API
        /// <summary>
        /// This wrapper and the next hold ConsultationDataList; the keys are
        /// ConsultationDetailsResult here and ConsultationDetailsMacResult below.
        /// </summary>
        public class WrapConsultationDetails
        {
            public ConsultationDataList ConsultationDetailsResult { get; set; }
        }

        /// <summary>
        /// Same inner ConsultationDataList under the key ConsultationDetailsMacResult.
        /// </summary>
        public class WrapConsultationDetailsMac
        {
            public ConsultationDataList ConsultationDetailsMacResult { get; set; }
        }

        /// <summary>
        /// Medicine entries are MedicineNameDataContract1; Test entries use SimpleList from the
        /// other namespace.
        /// </summary>
        public class ConsultationDataList
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<MedicineNameDataContract1> Medicine { get; set; }


			/// <summary>
			/// SimpleList declares no properties, so each Test entry serializes as an empty object
			/// and any fields a payload sends for it have nowhere to bind.
			/// </summary>
			[System.Runtime.Serialization.DataMember]
            public List<WcfService1.DoctorDataContracts.SimpleList> Test { get; set; }
        }
        #endregion

        #region DTO

        /// <summary>
        /// This and the two lookups after it carry no DataMember at all and no DataContract, so
        /// DataContractSerializer writes both properties of each.
        /// </summary>
        public class DegreeContract
        {
            public int Id { get; set; }

            public string Degree { get; set; }
        }

        public class DayContract
        {
            public int Id { get; set; }

            public string Days { get; set; }
        }

        public class SpecialityContract
        {
            public int Id { get; set; }

            public string Description { get; set; }
        }
        #endregion

        /// <summary>
        /// A to string beside a data object; notifykai's members are unmarked, which makes no
        /// difference while neither class has DataContract.
        /// </summary>
        public class NotificationAndroidkai
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public notifykai data { get; set; }
        }

        /// <summary>
        /// The key appointmentID differs in casing from appointmentId in DataCallResponse, so the
        /// two shapes do not line up by name.
        /// </summary>
        public class notifykai
        {
            public string title { get; set; }
            public string channel { get; set; }

            public string body { get; set; }

            public string appointmentID { get; set; }
        }

        /// <summary>
        /// Same to-and-data shape, with data carrying a full consultation object plus title, id and
        /// message.
        /// </summary>
        public class NotificationAndroidPrescription
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public notifyPrescription data { get; set; }
        }

        /// <summary>
        /// body is an object, not text, so the whole consultation including its prescription lines
        /// is nested in the payload.
        /// </summary>
        public class notifyPrescription
        {
            [System.Runtime.Serialization.DataMember]
            public NotificationConsultationContract body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }
        }

        /// <summary>
        /// To-and-data shape whose data is a NotificationCall.
        /// </summary>
        public class CallAndroid
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public NotificationCall data { get; set; }
        }

        /// <summary>
        /// Call payload with title, body, channel and appointmentID strings and one int flag.
        /// </summary>
        public class NotificationCall
        {
            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string channel { get; set; }

            /// <summary>
            /// The underscore name content_available is the serialized key, so renaming it to C#
            /// casing changes the key.
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public int content_available { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string appointmentID { get; set; }
        }

        /// <summary>
        /// Used as SOSMOdelReturn.aps; body nests a NotificationConsultationContract, alert is text
        /// and id is an int.
        /// </summary>
        public class aps
        {
            [System.Runtime.Serialization.DataMember]
            public NotificationConsultationContract body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string alert { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }
        }

        /// <summary>
        /// Unlike SOSMOdelReturn it has a to string and a member named aps1 holding flat body and
        /// title strings, so the two payloads differ in both shape and key.
        /// </summary>
        public class SOSMOdelReturn1
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public aps1 aps1 { get; set; }
        }

        public class aps1
        {
            [System.Runtime.Serialization.DataMember]
            public string body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }
        }

        /// <summary>
        /// The aps member here holds DataCallResponse, a different type from the aps class used by
        /// SOSMOdelReturn.
        /// </summary>
        public class CallNotifyResponseModel
        {
            [System.Runtime.Serialization.DataMember]
            public DataCallResponse aps { get; set; }
        }

        /// <summary>
        /// All eight members are strings, including badge and id, while aps.id is an int, so the
        /// same id key carries different value types across payloads.
        /// </summary>
        public class DataCallResponse
        {
            [System.Runtime.Serialization.DataMember]
            public string alert { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string badge { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string channelid { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string type { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string patientid { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string appointmentId { get; set; }
        }

        /// <summary>
        /// data carries an AppointmentListdataResult under the key bodyAppointment.
        /// </summary>
        public class NotificationAndroidBookingAppointment
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public notifyBookingAppointment data { get; set; }
        }

        public class notifyBookingAppointment
        {
			[System.Runtime.Serialization.DataMember]
            public AppointmentListdataResult bodyAppointment { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }
        }
        /// <summary>
        /// Counterpart of NotificationAndroidBookingAppointment whose bodyAppointment is a
        /// DoctorAppointmentListdataResult.
        /// </summary>
        public class NotifiactionAndroidBookingAppointmentDoctor
        {
            [System.Runtime.Serialization.DataMember]
            public string to { get; set; }

            [System.Runtime.Serialization.DataMember]
            public notifyBookingAppointmentDoctor data { get; set; }
        }

        public class notifyBookingAppointmentDoctor
        {
			[System.Runtime.Serialization.DataMember]
            public DoctorAppointmentListdataResult bodyAppointment { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string title { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }
        }


        /// <summary>
        /// Nests under aps with the appointment as body, while the to-and-data form above uses data
        /// and bodyAppointment, so the appointment sits under different keys in the two shapes.
        /// </summary>
        public class NotificationIOSBookingAppointment
        {
            [System.Runtime.Serialization.DataMember]
            public notifyBookingAppointmentios aps { get; set; }
        }

        public class notifyBookingAppointmentios
        {
			[System.Runtime.Serialization.DataMember]
            public AppointmentListdataResult body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string alert { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }
        }
        /// <summary>
        /// Same aps nesting as NotificationIOSBookingAppointment, with a
        /// DoctorAppointmentListdataResult as body.
        /// </summary>
        public class NotificationIOSBookingAppointmentDoctor
        {
            [System.Runtime.Serialization.DataMember]
            public notifyBookingAppointmentiosDoctor aps { get; set; }
        }

        public class notifyBookingAppointmentiosDoctor
        {
			[System.Runtime.Serialization.DataMember]
            public DoctorAppointmentListdataResult body { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string alert { get; set; }

            [System.Runtime.Serialization.DataMember]
            public int id { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string message { get; set; }
        }

        /// <summary>
        /// Key GetcustomerDataSdkResult wraps SDKlogincontract.
        /// </summary>
        public class WrapSDKlogincontract
        {
            public SDKlogincontract GetcustomerDataSdkResult { get; set; }
        }

        /// <summary>
        /// Opt-in via DataContract with all four members marked; CustomerProfile and Doctorprofiles
        /// are single objects, not lists, and either may be null.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class SDKlogincontract
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public Patient.PatientProfileAppContract CustomerProfile { get; set; }

            [System.Runtime.Serialization.DataMember]
            public DoctorProfileDataContract1 Doctorprofiles { get; set; }
        }

        /// <summary>
        /// Combines a patient's name and mobile number, the prescribed lines as
        /// ConsultationPrescribeDetails1, a discount object and a Status string beside the status
        /// pair.
        /// </summary>
        public class LordeviaLedgerData
        {
            [System.Runtime.Serialization.DataMember]
            public patientprofile Patientprofile { get; set; }

            [System.Runtime.Serialization.DataMember]
            public List<ConsultationPrescribeDetails1> MedicineDetails { get; set; }

            [System.Runtime.Serialization.DataMember]
            public LordeviaDiscountContract DiscountContract { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Status { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }
        }

        /// <summary>
        /// Only Name and MobileNumber are carried; the class name is lowercase while the property
        /// holding it is capitalized Patientprofile.
        /// </summary>
        public class patientprofile
        {
            [System.Runtime.Serialization.DataMember]
            public string Name { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string MobileNumber { get; set; }
        }

        /// <summary>
        /// Discount is text; any parsing into a number is left to the reader.
        /// </summary>
        public class LordeviaDiscountContract
        {
            [System.Runtime.Serialization.DataMember]
            public string Discount { get; set; }
        }

        #region ClaimsServices
        /// <summary>
        /// Opt-in via DataContract with all three members marked; the list is null when unassigned.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class ClaimsServicesResponse
        {

			[System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

			[System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

			[System.Runtime.Serialization.DataMember]
            public List<ClaimsServicesDetails> ClaimsServicesDetails { get; set; }
        }

        /// <summary>
        /// ImageUrl and DocumentUrl are plain strings; nothing checks them as URLs.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        public class ClaimsServicesDetails
        {
            [System.Runtime.Serialization.DataMember]
            public string Name { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string ImageUrl { get; set; }

			[System.Runtime.Serialization.DataMember]
            public string DocumentUrl { get; set; }

        }
        #endregion

        #region ClaimsServices
        /// <summary>
        /// Key ClaimsServicesResult wraps ClaimsServicesResponse.
        /// </summary>
        public class WrapClaimsServices
        {
            public ClaimsServicesResponse ClaimsServicesResult { get; set; }

        }
        #endregion

        #region GetcustomerData
        /// <summary>
        /// Key GetcustomerDataResult; GetcustomerDataSdkResult in WrapSDKlogincontract is a
        /// different key wrapping a different type.
        /// </summary>
        public class WrapGetcustomerData
        {
            public CustomerDataResult GetcustomerDataResult { get; set; }
        }

        /// <summary>
        /// CustomerData is a single Patient.PatientProfileAppContract, the same type as
        /// SDKlogincontract.CustomerProfile.
        /// </summary>
        public class CustomerDataResult
        {
            [System.Runtime.Serialization.DataMember]
            public string ResponseCode { get; set; }

            [System.Runtime.Serialization.DataMember]
            public string Message { get; set; }

            [System.Runtime.Serialization.DataMember]
            public Patient.PatientProfileAppContract CustomerData { get; set; }
        }
        #endregion
    }
}

namespace WcfService1.DoctorDataContracts
{
    /// <summary>
    /// The entry type of ConsultationDataList.Test; nothing here sets or reads its members.
    /// </summary>
    public class SimpleList
    {
    }
}
