/*
 * Helpers for the licence manager. Encrypt and Decrypt hand text to Common. The HTTP calls use a
 * new WebClient each time. Other helpers make random strings and MD5 hex hashes, and decrypt AES
 * data. PublicKeyStore parses the DER of a PEM public key by hand into RSAParameters.
 * LicenseRequest carries licence fields and builds the machine value from the key and product id.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using ZendaVik.Utils.ProductActivator;

namespace AssemblyMetadata
{
    /// <summary>Encryption and HTTP calls of the licence manager.</summary>
    internal static class CryptoHelper
    {
        internal static string Encrypt(string text)
        {
            return Common.Encrypt(text);
        }

        internal static string Decrypt(string text)
        {
            return Common.Decrypt(text);
        }

        internal static string HttpPost(string url, NameValueCollection values)
        {
            using (var client = new WebClient())
            {
                // UploadValues sends the values as a form-encoded POST; the response bytes are
                // decoded as UTF-8.
                return Encoding.UTF8.GetString(client.UploadValues(url, values));
            }
        }

        internal static string HttpGet(string url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(url);
            }
        }

        internal static bool IsInternetAvailable()
        {
            // Reports whether any network interface is up, not whether a given server can be
            // reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        internal static string GenerateRandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            // One random byte is drawn for each output character.
            byte[] bytes = new byte[length];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            var builder = new StringBuilder(length);
            foreach (byte b in bytes)
            {
                // Each byte picks a character by remainder: byte 200 % 62 = 14, which is 'O'.
                builder.Append(chars[b % chars.Length]);
            }
            return builder.ToString();
        }

        /// <summary>MD5 of the text as 32 lower-case hex digits.</summary>
        internal static string ComputeHash(string text)
        {
            using (var md5 = MD5.Create())
            {
                // BitConverter gives "0A-1B-…"; removing the dashes and lowering the case gives
                // "0a1b…".
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>AES-CBC: base64 data, key from the SHA-256 of the pass phrase, IV as 32 hex digits.</summary>
        internal static string DecryptWithIv(string data, string passPhrase, string ivHex)
        {
            // ivHex needs at least 32 hex digits: fewer makes Substring throw, and any extra are
            // ignored.
            byte[] iv = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                // Each pair of digits is parsed in base 16, so "0f" gives 15.
                iv[i] = Convert.ToByte(ivHex.Substring(2 * i, 2), 16);
            }
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                // The 32-byte SHA-256 hash gives a 256-bit AES key.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase));
                aes.IV = iv;
                byte[] bytes = Convert.FromBase64String(data);
                // Aes defaults to CBC with PKCS7 padding; a wrong key or IV usually shows up as a
                // CryptographicException about padding.
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }

    /// <summary>Reads the server's RSA public key (PEM, SubjectPublicKeyInfo).</summary>
    internal static class PublicKeyStore
    {
        internal static RSAParameters GetRsaParameters(string pem)
        {
            string body = pem.Replace("-----BEGIN PUBLIC KEY-----", "").Replace("-----END PUBLIC KEY-----", "");
            // Convert.FromBase64String skips the line breaks left in the PEM body.
            byte[] der = Convert.FromBase64String(body.Trim());
            int pos = 0;
            ReadHeader(der, ref pos, 0x30);                     // SubjectPublicKeyInfo
            // The algorithm identifier is read only for its length and skipped whole.
            int algorithmLength = ReadHeader(der, ref pos, 0x30); // AlgorithmIdentifier, skipped
            pos += algorithmLength;
            ReadHeader(der, ref pos, 0x03);                     // BIT STRING
            // A BIT STRING starts with a count of unused bits, which is skipped.
            pos++;                                              // unused-bits byte
            ReadHeader(der, ref pos, 0x30);                     // RSAPublicKey
            // RSAPublicKey holds the modulus and then the exponent, so the two reads must stay in
            // this order.
            return new RSAParameters { Modulus = ReadInteger(der, ref pos), Exponent = ReadInteger(der, ref pos) };
        }

        private static byte[] ReadInteger(byte[] der, ref int pos)
        {
            int length = ReadHeader(der, ref pos, 0x02);
            int start = pos;
            pos += length;
            // DER adds a leading 0 byte to keep a positive integer whose top bit is set; a
            // 257-byte modulus starting with 0 becomes 256 bytes, the unsigned form RSAParameters
            // expects.
            while (length > 1 && der[start] == 0)
            {
                start++;
                length--;
            }
            byte[] value = new byte[length];
            Array.Copy(der, start, value, 0, length);
            return value;
        }

        private static int ReadHeader(byte[] der, ref int pos, byte tag)
        {
            // Any tag other than the expected one stops parsing with an exception.
            if (der[pos++] != tag)
            {
                throw new CryptographicException("Unexpected tag in public key");
            }
            int length = der[pos++];
            // Short lengths sit in one byte; with the top bit set, the low bits count the length
            // bytes that follow, so 0x82 0x01 0x0A gives 266.
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | der[pos++];
                }
            }
            return length;
        }
    }

    /// <summary>The licence fields whose signature the licence files keep.</summary>
    internal class LicenseRequest
    {
        internal string LicenseKey { get; set; }
        internal string ProductId { get; set; }
        internal LicenseType LicenseType { get; set; }
        internal bool SubscriptionValid { get; set; }
        internal string SID { get; set; }

        /// <summary>This machine's id for the key and product, the value that ProductActivationHandler.CheckIsActivated compares.</summary>
        internal string GetSignature()
        {
            // The value depends only on LicenseKey and ProductId; the other fields play no part in
            // it.
            return new UniqueSystemId { licenseKey = LicenseKey, ProductId = ProductId }.Value();
        }
    }
}
