/*
 * Provides an MD5 hash of text as Base64, and RSA decryption with a private key read as XML from
 * the reference folder. DecryptData calls AssignParameter first on every call, so the shared
 * static rsa is recreated on a machine-level key container before the key from the file is loaded
 * into it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TVAMS.Security
{
    class Encrypter
    {
        private static string publicKeyFileName = Path.Combine(Global.Global.RefPath, "PublicKey.xml");
        private static string privateKeyFileName = Path.Combine(Global.Global.RefPath, "PrivateKey.xml");
        private static RSACryptoServiceProvider rsa;

        public static String Hash(String textToHash)
        {
            // MD5 yields 16 bytes, so the Base64 result is always 24 characters, and equal input
            // text always gives the same string.
            MD5 md5Hasher = new MD5CryptoServiceProvider();

            //Lưu dữ liệu text vào mảng Byte.
            Byte[] dataToHash = Encoding.UTF8.GetBytes(textToHash);

            //Băm mã nguồn.
            Byte[] hashedData = md5Hasher.ComputeHash(dataToHash);

            //Tạo và trả về chuỗi đã được mã hóa.
            return Convert.ToBase64String(hashedData);
        }

        public static void AssignParameter()
        {
            CspParameters cspParams = new CspParameters(1);
            cspParams.KeyContainerName = "SpiderContainer";
            cspParams.Flags = CspProviderFlags.UseMachineKeyStore;
            cspParams.ProviderName = "Microsoft Strong Cryptographic Provider";
            rsa = new RSACryptoServiceProvider(cspParams);
        }

        public static String DecryptData(String data2Decrypt)
        {
            AssignParameter();
            Byte[] encryptedDataArray = Convert.FromBase64String(data2Decrypt);
            StreamReader sr = new StreamReader(privateKeyFileName);
            String key = sr.ReadToEnd();
            // The key loaded from the file replaces the container's key for this rsa object.
            rsa.FromXmlString(key);
            sr.Close();
            // Passing false selects PKCS#1 v1.5 padding instead of OAEP, so the input must be
            // Base64 of data encrypted with the matching public key under that padding.
            Byte[] decryptedDataArray = rsa.Decrypt(encryptedDataArray, false);
            return Encoding.UTF8.GetString(decryptedDataArray);
        }
    }
}
