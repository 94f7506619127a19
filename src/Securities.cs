/*
 * Reads hardware identifiers through WMI queries and encrypts text with TripleDES under a fixed
 * key. Each ID getter runs its own query, walks every returned object and keeps the value from the
 * last one. The encryptor is independent of the getters and shares only the Pass constant with
 * them.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Management;
 
namespace Dormevio
{
    public class Securities
    {
        /// <summary>
        /// Key material for EncryptText, used either as its MD5 hash or as its raw UTF-8 bytes.
        /// </summary>
        private const string Pass = "YOUR-24-BYTE-SECRET-KEY!";

        public Securities()
        {
        }
 
        public static string GetProcessorID()
        {
            string strProcessorID = "";
 
            // Search and select the Processor info from the system
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");
 
            ManagementObjectCollection moCollection = searcher.Get();
            // With several processors, the last one's UniqueID is returned, and with none the
            // result stays "".
            foreach (ManagementObject obj in moCollection)
            {
                strProcessorID = Convert.ToString(obj.Properties["UniqueID"].Value);
            }
 
            return strProcessorID;
        }
 
        public static string GetMainID()
        {
            string strMainboardID = "";
 
            // Search and select the BaseBoard info from the system
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_BaseBoard");
 
            ManagementObjectCollection moCollection = searcher.Get();
            foreach (ManagementObject obj in moCollection)
            {
                // A null SerialNumber casts to null, so this method can return null rather than
                // "".
                strMainboardID = (string)obj.Properties["SerialNumber"].Value;
            }
            return strMainboardID;
        }
        
        public static string GetHardDiskID()
        {
            string query = "SELECT * FROM Win32_DiskDrive WHERE Partitions>0";
            string strHardDisk = "";
 
            // A ManagementException from the query or the enumeration leaves the result as "".
            try
            {
                // Search and select the disk drive info from the system
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
 
                ManagementObjectCollection moCollection = searcher.Get();
                foreach (ManagementObject obj in moCollection)
                {
                    // Drives with a null or empty serial are skipped, so a later blank serial
                    // never overwrites an earlier non-empty one.
                    if (!String.IsNullOrEmpty(obj.Properties["SerialNumber"].Value?.ToString()))
                    {                        
                        strHardDisk = obj.Properties["SerialNumber"].Value.ToString();
                    }
                }
            }
            catch (ManagementException)
            {
            }
            return strHardDisk;
        }
 
        public static string EncryptText(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
 
            if (useHashing != false)
            {
                using MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // MD5 yields a 16-byte key, which TripleDES accepts as a two-part key.
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(Pass));
            }
            else
                keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(Pass);
 
            using TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
 
            // Without hashing, Pass's UTF-8 bytes must be 16 or 24 long, or setting Key throws.
            tdes.Key = keyArray;
            // ECB encrypts each 8-byte block on its own, so no IV is used and equal inputs give
            // equal output.
            tdes.Mode = CipherMode.ECB;
            // PKCS7 pads to a multiple of 8 bytes: 5 input bytes become one 8-byte block, 12
            // Base64 characters, and empty input still gives one full block.
            tdes.Padding = PaddingMode.PKCS7;
 
            using ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] result = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(result, 0, result.Length);
        }
    }
}
