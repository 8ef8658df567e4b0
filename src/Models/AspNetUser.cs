namespace RennoVex.Models
{
    public partial class AspNetUser
    {
        public string Id { get; set; }
        /// <summary>
        /// Holds either an email address or a local mobile number ("03..."), both sign-in forms.
        /// </summary>
        public string Email { get; set; }
        public string PasswordHash { get; set; }
    }
}
