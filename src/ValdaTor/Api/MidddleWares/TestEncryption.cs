/*
 * Encrypts and decrypts strings with a symmetric key and IV built from the AESKey and AESIV
 * strings of AppSettings. There are two separate pairs: EncryptStringToBytes returns raw cipher
 * bytes and DecryptStringAES takes Base64 text, while AESEncryptWithVector and
 * AESDecryptWithVector exchange hex text and are the pair the account controller uses. Each path
 * uses CBC with PKCS7 padding and the same key and IV on every call. Because key and IV are
 * assigned to the cipher object, their byte lengths must be valid for AES, 16, 24 or 32 bytes for
 * the key and 16 for the IV, or the assignment throws.
 */
namespace ValdaTor.Api.MidddleWares
{
    using Microsoft.Extensions.Options;
    using ValdaTor.Logic.Helpers.SupportModel;
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class TestEncryption : ValdaTor.Api.MidddleWares.Interface.ITestEncryption
    {
        /// <summary>
        /// Snapshot of the options value taken at construction; the key and IV strings are turned
        /// into bytes anew on each call rather than cached.
        /// </summary>
        private readonly AppSettings _appsettings;

        public TestEncryption(
            IOptions<AppSettings> appsettings
            )
        {
            _appsettings = appsettings.Value;
        }

        /// <summary>
        /// Converts the object with Convert.ToString, so a null object becomes an empty string and
        /// is rejected by the check below; the result is raw bytes, not text.
        /// </summary>
        public byte[] EncryptStringToBytes(object toBeEncrypted)
        {
            var key = Encoding.UTF8.GetBytes(_appsettings.AESKey);
            var iv = Encoding.UTF8.GetBytes(_appsettings.AESIV);
            var plainText = Convert.ToString(toBeEncrypted);
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException(nameof(plainText));
            }
            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException(nameof(key));
            }

            byte[] encrypted;

            // Create an RijndaelManaged object
            // with the specified key and IV.
            using (var rijAlg = new RijndaelManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                // A 128-bit block size makes this Rijndael instance equivalent to AES; with PKCS7
                // the output is always a multiple of 16 bytes, e.g. a 5-byte plaintext gives 16
                // bytes and a 16-byte plaintext gives 32.
                rijAlg.FeedbackSize = 128;
                rijAlg.BlockSize = 128;
                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create an encryptor to perform the stream transform.
                var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption.
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // ToArray is read only after the StreamWriter is disposed, because
                        // disposing it closes the CryptoStream, which writes the final padded
                        // block; reading earlier would lose that block.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// Reverses EncryptStringToBytes; key and IV are taken as ASCII bytes here, which equal the
        /// UTF-8 bytes used for encryption as long as the configured strings contain only ASCII
        /// characters.
        /// </summary>
        private string DecryptStringFromBytes(byte[] cipherText)
        {
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException("cipherText");
            var key = Encoding.ASCII.GetBytes(_appsettings.AESKey);
            var iv = Encoding.ASCII.GetBytes(_appsettings.AESIV);

            string plaintext = null;

            // Create a RijndaelManaged object
            // with the specified key and IV.
            using (var rijAlg = new RijndaelManaged())
            {
                rijAlg.Mode = CipherMode.CBC;
                rijAlg.Padding = PaddingMode.PKCS7;
                rijAlg.FeedbackSize = 128;

                rijAlg.Key = key;
                rijAlg.IV = iv;

                // Create a decrytor to perform the stream transform.
                var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
                // Any failure while reading, such as a padding error, is swallowed and the method
                // returns the literal keyError instead of throwing, so callers must compare
                // against that text.
                try
                {
                    // Create the streams used for decryption.
                    using (var msDecrypt = new MemoryStream(cipherText))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {

                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }

                        }
                    }
                }
                catch
                {
                    plaintext = "keyError";
                }
            }

            return plaintext;
        }

        public object DecryptStringAES(string cipherText)
        {
            // The input must be Base64; invalid text throws FormatException here, before the catch
            // in DecryptStringFromBytes can turn errors into keyError.
            var fullCipher = Convert.FromBase64String(cipherText);
            return DecryptStringFromBytes(fullCipher);
        }

        #region Rijndael Algorithm

        /// <summary>
        /// Encrypts String with Initialization Vector
        /// </summary>
        public string AESEncryptWithVector(object toBeEncrypted)
        {
            try
            {
                using (var aesAlg = Aes.Create())
                {
                    // Convert.ToString accepts any object; a null or empty result makes
                    // EncryptStringToBytes_Aes throw ArgumentNullException.
                    var toBeEncryptedItem = Convert.ToString(toBeEncrypted);
                    // Assigning Key and IV on the Aes object checks the byte lengths before the
                    // helper runs, so a wrongly sized key throws here.
                    aesAlg.Key = Encoding.UTF8.GetBytes(_appsettings.AESKey);
                    aesAlg.IV = Encoding.UTF8.GetBytes(_appsettings.AESIV);

                    var encryptedBytes = EncryptStringToBytes_Aes(toBeEncryptedItem, aesAlg.Key, aesAlg.IV);
                    // Cipher bytes are returned as lowercase hex, two characters per byte, so 16
                    // cipher bytes become 32 characters.
                    return ByteArrayToString(encryptedBytes);
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Decrypt String with Initialization Vector
        /// </summary>
        public string AESDecryptWithVector(string ciphertext)
        {
            try
            {
                using (var aesAlg = Aes.Create())
                {
                    aesAlg.Key = Encoding.UTF8.GetBytes(_appsettings.AESKey);
                    aesAlg.IV = Encoding.UTF8.GetBytes(_appsettings.AESIV);

                    // Unlike DecryptStringFromBytes, a padding error or malformed hex is not
                    // turned into a sentinel; the exception reaches the caller.
                    return DecryptStringFromBytes_Aes(ciphertext, aesAlg.Key, aesAlg.IV);
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        private static string DecryptStringFromBytes_Aes(string cipherText, byte[] Key, byte[] IV)
        {
            if (cipherText == null || cipherText.Length <= 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (Key == null || Key.Length == 0)
            {
                throw new ArgumentNullException("Key");
            }
            if (IV == null || IV.Length == 0)
            {
                throw new ArgumentNullException("IV");
            }

            // Declare the string used to hold the decrypted text.
            string plaintext = null;

            // Create an Aes object
            // with the specified key and IV.
            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create a decryptor to perform the stream transform.
                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                // The hex text is turned back into bytes before decryption, so this method accepts
                // the output format of ByteArrayToString.
                var cipherBytes = HexadecimalStringToByteArray(cipherText);
                // Create the streams used for decryption.
                using (var msDecrypt = new MemoryStream(cipherBytes))
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {

                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }

        private static byte[] HexadecimalStringToByteArray(string input)
        {
            // Two hex characters make one byte, e.g. "0aff" gives {0x0A, 0xFF}, in either letter
            // case; with an odd length the last character is never read, and any non-hex character
            // makes Convert.ToByte throw FormatException.
            var outputLength = input.Length / 2;
            var output = new byte[outputLength];
            using (var sr = new StringReader(input))
            {
                for (var i = 0; i < outputLength; i++)
                {
                    output[i] = Convert.ToByte(new string(new char[2] { (char)sr.Read(), (char)sr.Read() }), 16);
                }
            }
            return output;
        }

        private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            byte[] encrypted;
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (Key == null || Key.Length == 0)
            {
                throw new ArgumentNullException("Key");
            }
            if (IV == null || IV.Length == 0)
            {
                throw new ArgumentNullException("IV");
            }

            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create an encryptor to perform the stream transform.
                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        // As in EncryptStringToBytes, the writer is disposed first so the final
                        // padded block is in the stream before ToArray.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        private static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (var b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
        #endregion
    }
}
