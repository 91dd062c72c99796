/*
 * Produces hex digests and a reversible TripleDES string from the text held in Source. Every
 * method reads Source, so it must be set through the constructor or the field before any call. The
 * six hash methods encode Source with Encoding.Default, hash it and pass the bytes to ComputeHash
 * for lowercase hex. The TripleDES pair derives its key from an MD5 of the given key and exchanges
 * Base64 text. Failures surface as a plain Exception whose message ends with a tag naming the
 * method.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Core_Details_Android
{
    public class Encryption
    {
        /// <summary>
        /// Input for every method: plain text for the hashes and TripleDES_Encrypt, Base64
        /// ciphertext for TripleDES_Decrypt. A null value makes the encoding call throw, and that
        /// surfaces as the wrapped Exception.
        /// </summary>
        public string Source;

        public Encryption()
        {
        }

        public Encryption(string SourceString)
        {
            Source = SourceString;
        }

        /// <summary>
        /// HMAC-SHA1 of Source, keyed with the Default-encoded Key; the 20-byte tag comes back as
        /// 40 hex characters.
        /// </summary>
        public string HMAC(string Key)
        {
            string Hash_HMAC = "";

            try
            {
                using HMAC hmac = new HMACSHA1(Encoding.Default.GetBytes(Key));
                byte[] Data = hmac.ComputeHash(Encoding.Default.GetBytes(Source));
                Hash_HMAC = ComputeHash(Data);
            }
            catch (Exception ex)
            {
                // The same wrapping is used in every method here: the original message plus a line
                // naming the method, thrown as a plain Exception with no inner exception, so
                // callers catching by type see only Exception.
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.HMAC}");
            }

            return Hash_HMAC;
        }

        /// <summary>
        /// The 16-byte digest becomes 32 hex characters.
        /// </summary>
        public string MD5()
        {
            string hash_MD5 = "";

            try
            {
                using MD5 md5 = System.Security.Cryptography.MD5.Create();
                byte[] data = md5.ComputeHash(Encoding.Default.GetBytes(Source));
                hash_MD5 = ComputeHash(data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.MD5}");
            }

            return hash_MD5;
        }

        /// <summary>
        /// The 20-byte digest becomes 40 hex characters.
        /// </summary>
        public string SHA1()
        {
            string Hash_SHA1 = "";

            try
            {
                using SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
                byte[] Data = sha1.ComputeHash(Encoding.Default.GetBytes(Source));
                Hash_SHA1 = ComputeHash(Data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.SHA1}");
            }

            return Hash_SHA1;
        }

        /// <summary>
        /// The 32-byte digest becomes 64 hex characters.
        /// </summary>
        public string SHA256()
        {
            string Hash_SHA256 = "";

            try
            {
                using SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
                byte[] Data = sha256.ComputeHash(Encoding.Default.GetBytes(Source));
                Hash_SHA256 = ComputeHash(Data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.SHA256}");
            }

            return Hash_SHA256;
        }

        /// <summary>
        /// The 48-byte digest becomes 96 hex characters.
        /// </summary>
        public string SHA384()
        {
            string Hash_SHA384 = "";

            try
            {
                using SHA384 sha384 = System.Security.Cryptography.SHA384.Create();
                byte[] Data = sha384.ComputeHash(Encoding.Default.GetBytes(Source));
                Hash_SHA384 = ComputeHash(Data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.SHA384}");
            }

            return Hash_SHA384;
        }

        /// <summary>
        /// The 64-byte digest becomes 128 hex characters.
        /// </summary>
        public string SHA512()
        {
            string Hash_SHA512 = "";

            try
            {
                using SHA512 sha512 = System.Security.Cryptography.SHA512.Create();
                byte[] Data = sha512.ComputeHash(Encoding.Default.GetBytes(Source));
                Hash_SHA512 = ComputeHash(Data);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.SHA512}");
            }

            return Hash_SHA512;
        }

        /// <summary>
        /// TripleDES block cipher 'encrypt'
        /// </summary>
        public string TripleDES_Encrypt(string Key)
        {
            // Declared outside the try so that finally can dispose it; it stays null if
            // construction throws, hence the null-conditional Dispose.
            TripleDESCryptoServiceProvider tripleDes = null;
            string EncryptString = "";

            // An eight-byte IV, one TripleDES block. TripleDES_Decrypt holds the identical bytes,
            // and both copies must stay equal or existing ciphertext no longer decrypts.
            byte[] myIV = { 18, 68, 22, 238, 136, 21, 221, 65 };

            try
            {
                tripleDes = new TripleDESCryptoServiceProvider();

                // MD5 yields 16 bytes, which TripleDES accepts as a two-part key. Key is encoded
                // with Encoding.Default while Source below uses UTF8, so the decrypt side must
                // repeat both choices.
                tripleDes.Key = System.Security.Cryptography.MD5.HashData(Encoding.Default.GetBytes(Key));
                tripleDes.Mode = CipherMode.CBC;
                tripleDes.IV = myIV;

                using ICryptoTransform encryptor = tripleDes.CreateEncryptor();
                // TransformFinalBlock pads with the provider's default PKCS7 padding, so 5 UTF8
                // bytes become one 8-byte block and 8 bytes become two blocks.
                byte[] plainText = Encoding.UTF8.GetBytes(Source);
                // Base64 turns the binary ciphertext into text; TripleDES_Decrypt decodes it
                // before decrypting.
                EncryptString = Convert.ToBase64String(encryptor.TransformFinalBlock(plainText, 0, plainText.Length));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.TripleDES_Encrypt}");
            }
            finally
            {
                tripleDes?.Dispose();
            }

            return EncryptString;
        }

        /// <summary>
        /// Triple DES block cipher 'decrypt'
        /// </summary>
        public string TripleDES_Decrypt(string Key)
        {
            TripleDESCryptoServiceProvider tripleDes = null;
            string DecryptString = "";

            byte[] myIV = { 18, 68, 22, 238, 136, 21, 221, 65 };

            try
            {
                tripleDes = new TripleDESCryptoServiceProvider();

                // Key derivation, mode and IV must match TripleDES_Encrypt exactly.
                tripleDes.Key = System.Security.Cryptography.MD5.HashData(Encoding.Default.GetBytes(Key));
                tripleDes.Mode = CipherMode.CBC;
                tripleDes.IV = myIV;

                using ICryptoTransform decryptor = tripleDes.CreateDecryptor();
                // Source must be Base64 here. Malformed text throws FormatException, which takes
                // the generic branch below rather than the key message.
                byte[] encryptedBytes = Convert.FromBase64String(Source);
                DecryptString = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length));
            }
            catch (CryptographicException)
            {
                // A wrong key usually shows up as a padding failure in TransformFinalBlock, which
                // is a CryptographicException, so it is reported as a key problem and its own
                // message is dropped.
                throw new Exception("There was a problem decrypting the data, please check that the key is correct." + Environment.NewLine + "{CoreDetails_dll.Encription.TripleDES_Decrypt}");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "{CoreDetails_dll.Encription.TripleDES_Decrypt}");
            }
            finally
            {
                tripleDes?.Dispose();
            }

            return DecryptString;
        }

        /// <summary>
        /// Turns bytes into lowercase hex, two characters per byte: {10, 255} gives "0aff", and an
        /// empty array gives an empty string. Every hash method shares it.
        /// </summary>
        protected string ComputeHash(byte[] Data)
        {
            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i <= Data.Length - 1; i++)
            {
                sBuilder.Append(Data[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }
    }
}
