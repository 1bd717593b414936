/*
 * Password hashing and random token helpers built on .NET cryptography. HashPassword and
 * VerifyPassword share Derive, so the stored "salt.hash" format must stay the same in both.
 */
namespace ValdaTor.Logic.Helpers
{
    using System.Security.Cryptography;

    public static class SecurityHelper
    {
        public static string HashPassword(string password)
        {
            var salt = RandomNumberGenerator.GetBytes(16);
            return Convert.ToBase64String(salt) + "." + Convert.ToBase64String(Derive(password, salt));
        }

        public static bool VerifyPassword(string password, string passwordHash)
        {
            // Splits the value HashPassword wrote into base64 salt and base64 key at the dot.
            // FixedTimeEquals then compares the keys without exiting early.
            var parts = passwordHash.Split('.');
            return CryptographicOperations.FixedTimeEquals(Derive(password, Convert.FromBase64String(parts[0])), Convert.FromBase64String(parts[1]));
        }

        public static string NewKey(int bytes) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes));

        /// <summary>
        /// The upper bound is exclusive, so codes run from 100000 to 999999 and always have six
        /// digits.
        /// </summary>
        public static string NewOtp() => RandomNumberGenerator.GetInt32(100000, 1000000).ToString();

        private static byte[] Derive(string password, byte[] salt) => Rfc2898DeriveBytes.Pbkdf2(password, salt, 100000, HashAlgorithmName.SHA256, 32);
    }
}
