/*
 * A promotional code with video and voice call limits; IsActive is a string, not a bool.
 */
namespace RennoVex.Models
{
    public partial class FreeService
    {
        public int Id { get; set; }
        public string PromotionalCode { get; set; }
        public string IsActive { get; set; }
        public int VideoCallLimit { get; set; }
        public int VoiceCallLimit { get; set; }
    }
}
