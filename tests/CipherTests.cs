/*
 * Checks Cipher against fixed vectors. Each cipher must produce an exact Base64 ciphertext and
 * decrypt it back to the input. Hash must give standard digests in Base64 for five names and throw
 * for the name CRC. HashSHA1 and HashMD5 must give lowercase hex, and non-ASCII inputs fix how
 * text becomes bytes.
 */
using System;
using TelreVex.Cryptography;
using Xunit;

namespace TelreVex.Cryptography.Tests
{
    public class CipherTests
    {
        /// <summary>
        /// xUnit creates a new test-class instance for each test, so no Cipher state carries over
        /// between tests.
        /// </summary>
        private readonly Cipher cipher = new Cipher();

        [Fact]
        public void TripleDESMatchesOpenSslAndRoundTrips()
        {
            string encrypted = cipher.EncipherTripleDES("hello world", "abcdefghijklmnopqrstuvwx", "12345678");

            Assert.Equal("ubAykcDY0RWfLF488aIKRg==", encrypted);
            Assert.Equal("hello world", cipher.DecipherTripleDES(encrypted, "abcdefghijklmnopqrstuvwx", "12345678"));
            // A non-ASCII plaintext pins down the text-to-byte encoding, since a different
            // encoding changes this ciphertext.
            Assert.Equal("sH2Jgh3ucNqJAP4qHp8rCw==", cipher.EncipherTripleDES("città è", "abcdefghijklmnopqrstuvwx", "12345678"));
            Assert.Equal("città è", cipher.DecipherTripleDES("sH2Jgh3ucNqJAP4qHp8rCw==", "abcdefghijklmnopqrstuvwx", "12345678"));
        }

        [Fact]
        public void RijndaelMatchesOpenSslAndRoundTripsUtf8()
        {
            string encrypted = cipher.EncryptRijndael("ciao mondo è", "0123456789abcdef", "fedcba9876543210");

            Assert.Equal("GoPCYYJa/yGnqAp/5Dv7/w==", encrypted);
            Assert.Equal("ciao mondo è", cipher.DecryptRijndael(encrypted, "0123456789abcdef", "fedcba9876543210"));
        }

        /// <summary>
        /// Runs once per row on "abc". The SHA1 row holds the same 20 bytes as a9993e36… in
        /// HashSHA1GivesLowercaseHex, and MD5 likewise matches 90015098…, only in Base64.
        /// </summary>
        [Theory]
        [InlineData("SHA1", "qZk+NkcGgWq6PiVxeFDCbJzQ2J0=")]
        [InlineData("SHA256", "ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=")]
        [InlineData("SHA384", "ywB1P0WjXou1oD1pmsZQBycsMqsO3tFjGotgWkP/W+2AhgcroefMI1i67KE0yCWn")]
        [InlineData("SHA512", "3a81oZNherrMQXNJriBBMRLm+k6JqX6iCp7u5ktV05ohkpkqJ0/BqDa6PCOj/uu9RU1EI2Q86A4qmslPpUyknw==")]
        [InlineData("MD5", "kAFQmDzST7DWlj99KOF/cg==")]
        public void HashGivesTheStandardDigestInBase64(string type, string expected)
        {
            Assert.Equal(expected, cipher.Hash("abc", type));
        }

        [Fact]
        public void HashReadsTheTextAsUtf8()
        {
            // In UTF-8, "è" is two bytes, so this digest differs from one taken over any
            // single-byte encoding.
            Assert.Equal("FRZm4uKHO+f8QOeuIU84sAvFAYM=", cipher.Hash("è", "SHA1"));
        }

        [Fact]
        public void HashOfAnUnknownTypeThrows()
        {
            // Pins ArgumentNullException, not a general ArgumentException, as the outcome for the
            // name CRC.
            Assert.Throws<ArgumentNullException>(() => cipher.Hash("abc", "CRC"));
        }

        [Fact]
        public void HashSHA1GivesLowercaseHex()
        {
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", cipher.HashSHA1("abc"));
        }

        [Fact]
        public void HashMD5GivesLowercaseHex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", cipher.HashMD5("abc"));
        }
    }
}
