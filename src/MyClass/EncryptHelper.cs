/*
 * Gathers hashing and cipher helpers: MD5 digests written as hex text, RSA encryption and
 * decryption of strings with built-in XML keys, BouncyCastle converters between .NET XML RSA keys
 * and Base64 DER keys, and AES decryption of downloaded firmware data. GetBytes cuts its input
 * into fixed-size chunks, passes each to Hex_Decrypt and joins the results. The only state is the
 * two key strings.
 */
using TalviVia.Properties;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TalviVia.MyClass
{
    /// <summary>
    /// MD5加密工具类
    /// </summary>
    public static class EncryptHelper
    {
        /// <summary>
        /// byte[]数组转成MD5字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetBytesMD5(this byte[] bytes)
        {
            // Returns 32 uppercase hex digits, two per digest byte.
            StringBuilder md5str = new StringBuilder();
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5bytes = md5.ComputeHash(bytes);
            foreach (byte b in md5bytes)
            {
                md5str.Append(b.ToString("X2"));
            }
            return md5str.ToString();
        }

        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetFileMD5(this FileStream file)
        {
            // ComputeHash reads the stream from its current position to the end, so a stream that
            // has already been read hashes only what remains; unlike the other two MD5 helpers the
            // result is lowercase, so compare hashes case-insensitively.
            StringBuilder md5str = new StringBuilder();
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5bytes = md5.ComputeHash(file);
            //格式化为十六进制字符串输出
            foreach (byte b in md5bytes)
            {
                //默认为大写，小写格式为x2
                md5str.Append(b.ToString("X2"));
            }

            //返回32位加密字符串
            return md5str.ToString().ToLower();
        }

        /// <summary>
        /// 获取字符串的MD5值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetStringMD5(this string str)
        {
            StringBuilder md5str = new StringBuilder();

            // Text is hashed as UTF-8, so the hash does not depend on the system code page; a null
            // string throws in GetBytes.
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] md5bytes = md5.ComputeHash(bytes);

            //格式化为十六进制字符串输出
            foreach (byte b in md5bytes)
            {
                md5str.Append(b.ToString("X2"));
            }
            return md5str.ToString();
        }

        /// <summary>
        /// Public key in .NET XML form with Base64 Modulus and Exponent, loaded by RSA_Encryption.
        /// </summary>
        private static readonly string publicKey = "<RSAKeyValue><Modulus>voVzXvoJRP2Euppk0TJmpp7VsaDLrc4yAL33eLpgeBZ5v9IbPuUnsjsKZZhxImveZ54CUcMZ4E3Y6oZuM2+TASKrKYZGl6nFSoP9Mz7ZT/L/rAf1ppGM0EIq2qjAW8ftKrZbcVcJlEeybTdpUZkpD02AF9iYo2oEBjqHht719vU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        /// <summary>
        /// RSA_Decrypt loads this through FromXmlString, so it must hold the XML form with the
        /// private parameters P, Q, DP, DQ, InverseQ and D.
        /// </summary>
        private static readonly string privateKey = "YOUR_RSA_PRIVATE_KEY_XML";

        public static string RSA_Encryption(string express)
        {
            if (express == null || express == "")
                return "";

            //待加密的字符串
            //加密
            CspParameters rsaparam = new CspParameters();
            // Both RSA methods open the same named key container, and FromXmlString then loads the
            // built-in key into the provider.
            rsaparam.KeyContainerName = "TalviVia_123456";
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(rsaparam))
            {
                rsa.FromXmlString(publicKey);
                byte[] data = Encoding.UTF8.GetBytes(express);
                // false selects PKCS#1 v1.5 padding, which limits the UTF-8 input to the modulus
                // length minus 11 bytes; longer text throws a CryptographicException.
                byte[] encryptData = rsa.Encrypt(data, false);
                return Convert.ToBase64String(encryptData);
            }
        }

        public static string RSA_Decrypt(string ciphertext)
        {
            if (ciphertext == null || ciphertext == "")
                return "";

            //解密
            CspParameters rsaparam = new CspParameters();
            rsaparam.KeyContainerName = "TalviVia_123456";
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(rsaparam))
            {
                rsa.FromXmlString(privateKey);
                // Input must be Base64 of ciphertext made with the matching public key and PKCS#1
                // v1.5 padding; bad Base64 throws FormatException, and a wrong key or bad padding
                // throws CryptographicException.
                byte[] decryptData = Convert.FromBase64String(ciphertext);
                byte[] decrypt = rsa.Decrypt(decryptData, false);
                return Encoding.UTF8.GetString(decrypt);
            }
        }
        /// <summary>
        /// Turns a Base64 PKCS#8 DER private key into .NET XML; the cast throws
        /// InvalidCastException unless the key is RSA with CRT parameters. Exponent receives the
        /// public exponent and D the private one.
        /// </summary>
        private static string RSAPrivateKeyJava2DotNet(string privateKey)
        {
            RsaPrivateCrtKeyParameters privateKeyParam = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey));

            // ToByteArrayUnsigned drops the sign byte a BigInteger may carry, because the XML
            // fields are unsigned big-endian values.
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>",
                    Convert.ToBase64String(privateKeyParam.Modulus.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.PublicExponent.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.P.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.Q.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.DP.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.DQ.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.QInv.ToByteArrayUnsigned()),
                    Convert.ToBase64String(privateKeyParam.Exponent.ToByteArrayUnsigned()));
        }
        /// <summary>
        /// Reverses RSAPrivateKeyJava2DotNet by reading the eight XML fields and emitting Base64
        /// DER PrivateKeyInfo; a missing element makes the lookup throw.
        /// </summary>
        private static string RSAPrivateKeyDotNet2Java(string privateKey)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(privateKey);
            // Sign 1 reads each Base64 value as an unsigned big-endian magnitude, so a set top bit
            // does not yield a negative number.
            BigInteger m = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger exp = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            BigInteger d = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("D")[0].InnerText));
            BigInteger p = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("P")[0].InnerText));
            BigInteger q = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Q")[0].InnerText));
            BigInteger dp = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("DP")[0].InnerText));
            BigInteger dq = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("DQ")[0].InnerText));
            BigInteger qinv = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("InverseQ")[0].InnerText));

            return Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(new RsaPrivateCrtKeyParameters(m, exp, d, p, q, dp, dq, qinv)).ToAsn1Object().GetEncoded());
        }
        /// <summary>
        /// Input is Base64 DER SubjectPublicKeyInfo, and the output holds only Modulus and
        /// Exponent.
        /// </summary>
        private static string RSAPublicKeyJava2DotNet(string publicKey)
        {
            RsaKeyParameters publicKeyParam = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                Convert.ToBase64String(publicKeyParam.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(publicKeyParam.Exponent.ToByteArrayUnsigned()));
        }
        /// <summary>
        /// Reverses RSAPublicKeyJava2DotNet; p here holds the exponent, and false in
        /// RsaKeyParameters marks the key as public.
        /// </summary>
        private static string RSAPublicKeyDotNet2Java(string publicKey)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(publicKey);
            BigInteger m = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Modulus")[0].InnerText));
            BigInteger p = new BigInteger(1, Convert.FromBase64String(doc.DocumentElement.GetElementsByTagName("Exponent")[0].InnerText));
            RsaKeyParameters pub = new RsaKeyParameters(false, m, p);

            return Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pub).ToAsn1Object().GetDerEncoded());
        }

        public static byte[] Hex_Decrypt(byte[] array)
        {
            string passWord = "YOUR_HEX_PASSWORD";
            // The password is padded with spaces to 32 characters and its first 32 UTF-8 bytes
            // become the key, giving AES-256; a longer password is cut at 32 bytes.
            byte[] keyIV = new byte[32];
            Array.Copy(Encoding.UTF8.GetBytes(passWord.PadRight(keyIV.Length)), keyIV, keyIV.Length);
            // ECB mode uses no IV, so keyIV serves only as the key and each 16-byte block is
            // decrypted independently.
            var rijndaelManaged = new RijndaelManaged
            {
                Key = keyIV,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            var cryptoTransform = rijndaelManaged.CreateDecryptor();
            // Input length must be a whole number of 16-byte blocks ending in valid PKCS7 padding,
            // which is stripped; otherwise TransformFinalBlock throws CryptographicException.
            var resultArray = cryptoTransform.TransformFinalBlock(array, 0, array.Length);
            return resultArray;
        }
        public static byte[] GetBytes(byte[] bytes)
        {
            // Ciphertext is split into 1040-byte chunks, each decrypted on its own with its own
            // padding; 2192 bytes give Ceiling(2.11) = 3 chunks of 1040, 1040 and 112 bytes, and
            // each full chunk is 65 AES blocks.
            int hexIndex = (int)Math.Ceiling((double)bytes.Length / 1040);
            List<byte> hexBlock = new List<byte>();
            try
            {
                for (int j = 0; j < hexIndex; j++)
                {
                    byte[] buff;
                    // Only the final chunk can be shorter, and only when the length is not a
                    // multiple of 1040.
                    if ((j + 1) * 1040 > bytes.Length)
                    {
                        buff = new byte[bytes.Length - (hexIndex - 1) * 1040];
                    }
                    else
                    {
                        buff = new byte[1040];
                    }
                    for (int i = 0; i < buff.Length; i++)
                    {
                        buff[i] = bytes[j * 1040 + i];
                    }
                    byte[] strings = Hex_Decrypt(buff);
                    for (int i = 0; i < strings.Length; i++)
                    {
                        hexBlock.Add(strings[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Any failure, such as a chunk with bad padding, prints the message and returns
                // null, discarding chunks already decrypted; empty input returns an empty array.
                return null;
            }
            return hexBlock.ToArray();

        }
    }
}
