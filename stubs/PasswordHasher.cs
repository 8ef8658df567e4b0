// Stand-in for Microsoft.AspNet.Identity's PasswordHasher (the package is not served here).
// HashPassword makes an ASP.NET Identity v2 hash for real: base64 of a 0x00 format marker, a
// fresh random 16-byte salt and a 32-byte PBKDF2-HMAC-SHA1 subkey from 1000 iterations.
using System.Security.Cryptography;

namespace Microsoft.AspNet.Identity
{
    public class PasswordHasher
    {
        public string HashPassword(string password)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            byte[] subkey = Rfc2898DeriveBytes.Pbkdf2(password, salt, 1000, HashAlgorithmName.SHA1, 32);
            return Convert.ToBase64String([0x00, .. salt, .. subkey]);
        }
    }
}
