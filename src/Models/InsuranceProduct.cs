/*
 * A package a patient can subscribe to: description, type, price and duration as text, with voice
 * and video call limits.
 */
namespace RennoVex.Models
{
    public partial class InsuranceProduct
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Packagetype { get; set; }
        public string Price { get; set; }
        public string Duration { get; set; }
        public string Addonfeatures { get; set; }
        /// <summary>
        /// 200000 stands for an unlimited number of calls.
        /// </summary>
        public int VoiceCallLimit { get; set; }
        /// <summary>
        /// Login reports these limits as TotalVoiceCalls and TotalVideoCalls.
        /// </summary>
        public int VideoCallLimit { get; set; }
    }
}
