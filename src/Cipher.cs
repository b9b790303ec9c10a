/*
 * Wraps .NET symmetric ciphers and hash algorithms as string-in, string-out helpers. Each cipher
 * method turns the key and IV strings into bytes with ASCII and the plaintext with UTF-8, and
 * carries the ciphertext as Base64. An encrypt/decrypt pair therefore round-trips only when both
 * calls get the same key and IV strings. The hash methods encode their input as UTF-8 and return
 * the digest as Base64 or as lowercase hex. No state is kept between calls, and each method builds
 * its own algorithm objects.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TelreVex.Cryptography
{
    public class Cipher
    {
        public string EncipherTripleDES(string text, string key, string IV)
        {
            // ASCII gives one byte per character, so the key string's length is the key length.
            // TripleDES accepts 16- or 24-byte keys and an 8-byte IV, and CreateEncryptor throws
            // on other sizes.
            byte[] byKey = ASCIIEncoding.ASCII.GetBytes(key);
            byte[] byIV = ASCIIEncoding.ASCII.GetBytes(IV);

            using TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            using ICryptoTransform ct = des.CreateEncryptor(byKey, byIV);

            byte[] byByteText = Encoding.UTF8.GetBytes(text);

            // TransformFinalBlock adds the provider's default PKCS7 padding, so the output is
            // always a multiple of 8 bytes. For example, 5 text bytes become 8, and 8 text bytes
            // become 16.
            byte[] byEncryptedText = ct.TransformFinalBlock(byByteText, 0, byByteText.Length);
            // Writes the raw ciphertext to the console as ASCII text, where bytes above 127 appear
            // as '?'. This output is separate from the returned value.
            Console.WriteLine(Encoding.ASCII.GetString(byEncryptedText, 0, byEncryptedText.Length));
            // Base64 lets the binary ciphertext travel as a string. DecipherTripleDES reverses it
            // with FromBase64String.
            return Convert.ToBase64String(byEncryptedText, 0, byEncryptedText.Length);
        }

        public string DecipherTripleDES(string text, string key, string IV)
        {
            byte[] byKey = ASCIIEncoding.ASCII.GetBytes(key);
            byte[] byIV = ASCIIEncoding.ASCII.GetBytes(IV);

            using TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            using ICryptoTransform ct = des.CreateDecryptor(byKey, byIV);

            // Text that is not valid Base64 throws FormatException here, before any decryption
            // happens.
            byte[] byEncryptedText = Convert.FromBase64String(text);
            // Removing the padding needs the same key and IV as encryption. A mismatch or
            // corrupted input usually ends in CryptographicException.
            byte[] byText = ct.TransformFinalBlock(byEncryptedText, 0, byEncryptedText.Length);

            return Encoding.UTF8.GetString(byText, 0, byText.Length);
        }

        public string Hash(string Input, string Type)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(Input);
            byte[] hash = null;

            // The match is exact and case-sensitive. An unmatched Type leaves hash null, and
            // ToBase64String then throws ArgumentNullException.
            switch (Type)
            {
                case "SHA1":
                    using (SHA1 sha1 = SHA1.Create())
                    {
                        hash = sha1.ComputeHash(buffer);
                    }
                    break;

                case "SHA256":
                    using (SHA256 sha256 = SHA256.Create())
                    {
                        hash = sha256.ComputeHash(buffer);
                    }
                    break;

                case "SHA384":
                    using (SHA384 sha384 = SHA384.Create())
                    {
                        hash = sha384.ComputeHash(buffer);
                    }
                    break;

                case "SHA512":
                    using (SHA512 sha512 = SHA512.Create())
                    {
                        hash = sha512.ComputeHash(buffer);
                    }
                    break;

                case "MD5":
                    using (MD5 md5 = MD5.Create())
                    {
                        hash = md5.ComputeHash(buffer);
                    }
                    break;
            }
            // Base64 length follows digest size. A 20-byte SHA1 digest gives 28 characters, and a
            // 32-byte SHA256 digest gives 44.
            return Convert.ToBase64String(hash);
        }

        /// <summary>
        /// Returns the same SHA1 digest as Hash with "SHA1", but as 40 lowercase hex characters
        /// rather than Base64.
        /// </summary>
        public string HashSHA1(string StringaDaConvertire)
        {
            SHA1CryptoServiceProvider objsha1 = new SHA1CryptoServiceProvider();
            byte[] HashByte;
            string strHex = "";
            // Codifica la stringa di input in un array di caratteri.
            byte[] byteOfInputString;
            byteOfInputString = System.Text.Encoding.UTF8.GetBytes(StringaDaConvertire);

            // Calcola l’hash della stringa di input.
            HashByte = objsha1.ComputeHash(byteOfInputString);

            // Converte le varie parti in esadecimale.
            for (int i = 0; i < HashByte.Length; i++)
                strHex += HashByte[i].ToString("x2");

            // Restituisce la stringa esadecimale.
            return strHex;
        }

        public string HashMD5(string StringaDaConvertire)
        {
            MD5CryptoServiceProvider objmd5 = new MD5CryptoServiceProvider();
            byte[] HashByte;

            // Codifica la stringa di input in un array di caratteri
            byte[] byteOfInputString = System.Text.Encoding.UTF8.GetBytes(StringaDaConvertire);

            // Calcola l’hash della stringa di input
            HashByte = objmd5.ComputeHash(byteOfInputString);

            // A 16-byte MD5 digest becomes 32 lowercase hex characters, the same format HashSHA1
            // builds by hand.
            return Convert.ToHexStringLower(HashByte);
        }

        /// <summary>

        /// Cifra una strinca con l'algoritmo Rijndael.

        /// </summary>

        /// <param name="Text">Testo in chiaro da cifrare.</param>

        /// <param name="Key">Chiave di cifratura.</param>

        /// <param name="IV">16 caratteri bytes.</param>

        /// <returns>La stringa cifrata.</returns>
        public string EncryptRijndael(string Text, string Key, string IV)
        {          

            using RijndaelManaged oAlg = new RijndaelManaged();

            //impostiamo i parametri di cifratura

            oAlg.KeySize = 128;

            // The 128-bit block size fixes the IV at 16 bytes, which matches the documented 16
            // characters.
            oAlg.BlockSize = 128;

            // Assigning Key resets KeySize to the key's length, so the key string must be 16, 24
            // or 32 ASCII characters.
            oAlg.Key = System.Text.Encoding.ASCII.GetBytes(Key);

            oAlg.IV = System.Text.Encoding.ASCII.GetBytes(IV);

            //convertiamo il testo in un array di bytes

            byte[] Bytes = System.Text.Encoding.UTF8.GetBytes(Text);

            //cifriamo il testo

            using ICryptoTransform ct = oAlg.CreateEncryptor();
            // PKCS7 padding makes the ciphertext a multiple of 16 bytes, so 20 text bytes become
            // 32.
            byte[] CipherText = ct.TransformFinalBlock(Bytes, 0, Bytes.Length);

            return Convert.ToBase64String(CipherText);

        }

        public string DecryptRijndael(string Text, string Key, string IV)
        {

            using RijndaelManaged oAlg = new RijndaelManaged();

            //impostiamo i parametri di cifratura

            oAlg.KeySize = 128;

            oAlg.BlockSize = 128;

            oAlg.Key = System.Text.Encoding.ASCII.GetBytes(Key);

            oAlg.IV = System.Text.Encoding.ASCII.GetBytes(IV);

            //convertiamo il testo cifrato in un array di bytes

            byte[] Bytes = Convert.FromBase64String(Text);

            //decifriamo il testo

            using ICryptoTransform ct = oAlg.CreateDecryptor();
            // Decryption needs the same Key and IV strings used by EncryptRijndael. Otherwise
            // removing the padding usually throws CryptographicException.
            byte[] PlainText = ct.TransformFinalBlock(Bytes, 0, Bytes.Length);

            return System.Text.Encoding.UTF8.GetString(PlainText);

        }




    }
}
