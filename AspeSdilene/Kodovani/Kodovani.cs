/*
 * Encrypts and decrypts bytes and strings with DES, using an eight-byte key and a fixed IV. The
 * constructors bring the key to eight bytes, and every public method passes through KodujByte or
 * DekodujByte, which push data through a CryptoStream into a MemoryStream. String overloads encode
 * text as UTF-8 before encrypting and carry ciphertext as Base64.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace AspeSdilene.Kodovani
{
    public class Kodovani
    {
        /// <summary>
        /// DES takes exactly eight key bytes, so each constructor builds a key of this length.
        /// </summary>
        private const int KeyLength = 8;
        
        private byte[] klic;
        /// <summary>
        /// Every call and instance uses this same IV, so equal key and input always give equal
        /// output.
        /// </summary>
        private byte[] IV = new byte[8] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
        private SymmetricAlgorithm cryptoProvider = new DESCryptoServiceProvider();

        /// <summary>
        /// Shorter keys are padded with '*' bytes and longer ones are cut to their first eight
        /// bytes; for example, a three-byte key gets five '*' bytes appended.
        /// </summary>
        public Kodovani(byte[] klic)
        {
            this.klic = new byte[KeyLength];

            if (klic.Length < KeyLength)
            {
                int i = 0;
                for (; i < klic.Length; i++)
                {
                    this.klic[i] = klic[i];
                }

                for (int j = i; j < KeyLength; j++)
                {
                    this.klic[j] = (byte)'*';
                }
            }
            else
            {
                int i = 0;
                for (; i < KeyLength; i++)
                {
                    this.klic[i] = klic[i];
                }
            }
        }

        /// <summary>
        /// Pads the text with '*' to eight characters and takes UTF-8 bytes of the first eight,
        /// which gives eight bytes only for single-byte characters.
        /// </summary>
        public Kodovani(string klic)
        {
            if (klic.Length < KeyLength)
            {
                klic += new string('*', KeyLength - klic.Length);
            }
            this.klic = Encoding.UTF8.GetBytes(klic.Substring(0, KeyLength));
        }

        public Kodovani()
        {
            this.klic = new byte[8];
            this.klic[0] = 1;
            this.klic[1] = 2;
            this.klic[2] = 3;
            this.klic[3] = 4;
            this.klic[4] = 5;
            this.klic[5] = 6;
            this.klic[6] = 7;
            this.klic[7] = 8;
        }

        /// <summary>
        /// FlushFinalBlock writes the padded last block, so a ten-byte input comes out as sixteen
        /// bytes and an empty input as eight.
        /// </summary>
        private byte[] KodujByte(byte[] pole)
        {
            MemoryStream Buffer = new MemoryStream();
            CryptoStream csEncrypter = new CryptoStream(Buffer, cryptoProvider.CreateEncryptor(this.klic, this.IV), CryptoStreamMode.Write);
            csEncrypter.Write(pole, 0, pole.Length);
            csEncrypter.FlushFinalBlock();
            return Buffer.ToArray();
        }

        private byte[] DekodujByte(byte[] pole)
        {
            MemoryStream Buffer = new MemoryStream();
            CryptoStream csEncrypter = new CryptoStream(Buffer, cryptoProvider.CreateDecryptor(this.klic, this.IV), CryptoStreamMode.Write);
            csEncrypter.Write(pole, 0, pole.Length);
            csEncrypter.FlushFinalBlock();
            return Buffer.ToArray();
        }

        /// <summary>
        /// Koduje na řetězec
        /// </summary>
        public string KodujJakoRetezec(byte[] pole)
        {
            return Convert.ToBase64String(this.KodujByte(pole));
        }

        public string KodujJakoRetezec(string text)
        {
            return Convert.ToBase64String(this.KodujByte(Encoding.UTF8.GetBytes(text)));
        }

        public byte[] KodujJakoByte(byte[] pole)
        {
            return this.KodujByte(pole);
        }

        public byte[] KodujJakoByte(string text)
        {
            return this.KodujByte(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Unlike the string overload, this returns the decrypted bytes as Base64, not as UTF-8
        /// text.
        /// </summary>
        public string DekodujJakoRetezec(byte[] pole)
        {
            return Convert.ToBase64String(this.DekodujByte(pole));
        }

        public string DekodujJakoRetezec(string text)
        {
            try
            {
                return Encoding.UTF8.GetString(this.DekodujByte(Convert.FromBase64String(text)));
            }
            catch 
            {
                // Input that is not Base64 or does not decrypt is returned unchanged.
                return text;
            }
        }

        public byte[] DekodujJakoByte(byte[] pole)
        {
            return this.DekodujByte(pole);
        }

        public byte[] DekodujJakoByte(string text)
        {
            return this.DekodujByte(Convert.FromBase64String(text));
        }
    }
}
