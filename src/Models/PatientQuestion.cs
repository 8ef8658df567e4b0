/*
 * A question a patient puts to a doctor, with its answer, the patient's diseases, allergies and
 * current medicine as text, a status and the two dates.
 */
using System;

namespace RennoVex.Models
{
    public partial class PatientQuestion
    {
        public int Id { get; set; }
        public string PatientId { get; set; }
        public string Doctorid { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        /// <summary>
        /// Comma-joined names, each followed by a comma, for example "Asthma,".
        /// </summary>
        public string Disease { get; set; }
        public string Allergy { get; set; }
        public string OnDoseMedicine { get; set; }
        public string TreatmentType { get; set; }
        public string Status { get; set; }
        public DateTime QuestionDate { get; set; }
        /// <summary>
        /// A DateTime can't be null, so an unanswered question still carries some AnswerDate value.
        /// </summary>
        public DateTime AnswerDate { get; set; }
    }
}
