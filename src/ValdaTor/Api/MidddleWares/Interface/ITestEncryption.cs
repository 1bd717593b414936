/*
 * Declares four members: EncryptStringToBytes and AESEncryptWithVector take an object, while
 * DecryptStringAES and AESDecryptWithVector take a string.
 */
using Newtonsoft.Json;

namespace ValdaTor.Api.MidddleWares.Interface
{
    public interface ITestEncryption
    {
        public byte[] EncryptStringToBytes(object toBeEncrypted);
        public object DecryptStringAES(string cipherText);
        public  string AESDecryptWithVector(string ciphertext);
        public string AESEncryptWithVector(object plaintext);

    }
}
