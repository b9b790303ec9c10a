/*
 * Runs a demo over the first command-line argument, using fixed keys and IVs. It enciphers the
 * text with Triple DES and Rijndael, printing each Base64 ciphertext and its decryption. It then
 * prints Base64 hashes for five algorithm names and the SHA1 and MD5 hex hashes.
 */
using System;
using TelreVex.Cryptography;

namespace TelreVex.Cryptography.Example
{
    public static class Program
    {
        /// <summary>
        /// CipherTests uses the same key and IV strings, so the input "hello world" prints the
        /// Triple DES value asserted there.
        /// </summary>
        private const string TripleDESKey = "abcdefghijklmnopqrstuvwx"; // 24 characters
        private const string TripleDESIV = "12345678";                   // 8 characters
        private const string RijndaelKey = "0123456789abcdef";           // 16 characters
        private const string RijndaelIV = "fedcba9876543210";            // 16 characters

        public static void Main(string[] args)
        {
            // Throws IndexOutOfRangeException when the program starts with no argument.
            string text = args[0];
            Cipher cipher = new Cipher();

            string tripleDES = cipher.EncipherTripleDES(text, TripleDESKey, TripleDESIV);
            Console.WriteLine("Triple DES: " + tripleDES);
            // Decryption must reuse the exact key and IV strings of its encryption, or the round
            // trip fails.
            Console.WriteLine("Triple DES decrypted: " + cipher.DecipherTripleDES(tripleDES, TripleDESKey, TripleDESIV));

            string rijndael = cipher.EncryptRijndael(text, RijndaelKey, RijndaelIV);
            Console.WriteLine("Rijndael: " + rijndael);
            Console.WriteLine("Rijndael decrypted: " + cipher.DecryptRijndael(rijndael, RijndaelKey, RijndaelIV));

            foreach (string type in new[] { "SHA1", "SHA256", "SHA384", "SHA512", "MD5" })
                Console.WriteLine("Hash " + type + ": " + cipher.Hash(text, type));

            Console.WriteLine("HashSHA1: " + cipher.HashSHA1(text));
            Console.WriteLine("HashMD5: " + cipher.HashMD5(text));
        }
    }
}
