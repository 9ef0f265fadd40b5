using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Threading;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;

namespace UtilitiesGui
{
    /// <summary>
    /// This class contains a bunch of utility functions that perform tasks such as :
    /// 
    /// - AES (Rijndael) encryption with a 256bits key
    /// - Triple DES encryption
    /// - Process gui string management (to restart process with user interaction)
    /// - Retrieve a random string with lowercase characters, numbers and symbols
    /// - Remove null character in a string
    /// - Limit textbox content to Numeric
    /// - check if a file is read only
    /// - Copy folder and contains to other location
    /// - Threaded execution with wait for completion
    /// - Get an optimal font from a label or from a control
    /// 
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// Encrypt a string with AES (Rijndael) and a 256bits key
        /// </summary>
        /// <param name="pUncryptedString">string to encrypt</param>
        /// <param name="pPassword">password used to encrypt</param>
        /// <param name="pSalt">string used before the key generation</param>
        /// <returns>encrypted base64 string</returns>
        public static String AESEncrypt(String pUncryptedString, String pPassword, String pSalt)
        {
            try
            {
                UTF8Encoding l_UTF8Converter = new UTF8Encoding();

                RijndaelManaged l_AesProcessor = new RijndaelManaged();

                Byte[] l_UncBytes = l_UTF8Converter.GetBytes(pUncryptedString);

                // Rfc2898DeriveBytes rejects a salt shorter than 8 bytes, so pSalt must encode to
                // at least 8 UTF-8 bytes. The default salt is a 16-character base64 string and
                // meets this.
                Rfc2898DeriveBytes l_PasswordDeriver = new Rfc2898DeriveBytes(pPassword, l_UTF8Converter.GetBytes(pSalt));

                // The deriver hands out one continuous byte stream, so the first 32 bytes become
                // the key and the next 16 the IV. Decryption must ask for the same sizes in the
                // same order, or it gets a different key and IV.
                ICryptoTransform l_AESEncryptor = l_AesProcessor.CreateEncryptor(l_PasswordDeriver.GetBytes(32), l_PasswordDeriver.GetBytes(16));

                MemoryStream l_WriteStream = new MemoryStream();

                CryptoStream l_CryptoStream = new CryptoStream(l_WriteStream, l_AESEncryptor, CryptoStreamMode.Write);

                l_CryptoStream.Write(l_UncBytes, 0, l_UncBytes.Length);

                l_CryptoStream.FlushFinalBlock();

                return Convert.ToBase64String(l_WriteStream.ToArray());
            }
            catch (Exception e)
            {
                // The rethrow keeps only the text of the original exception. Its type and inner
                // exception are lost, so callers can only catch Exception.
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Encrypt a string with AES (Rijndael) and a 256bits key
        /// </summary>
        /// <param name="pUncryptedString">string to encrypt</param>
        /// <param name="pPassword">password used to encrypt</param>
        /// <returns>encrypted base64 string</returns>
        public static String AESEncrypt(String pUncryptedString, String pPassword)
        {
            return AESEncrypt(pUncryptedString, pPassword, DefaultSalt());
        }

        /// <summary>
        /// Decrypt a string that has been encrypted with AES (Rijndael) and a 256bits key
        /// </summary>
        /// <param name="pEncryptedString">string to decrypt (base64)</param>
        /// <param name="pPassword">password used to decrypt</param>
        /// <param name="pSalt">string used before the key generation</param>
        /// <returns>decrypted string</returns>
        public static String AESDecrypt(String pEncryptedString, String pPassword, String pSalt)
        {
            // Any failure here returns "": bad base64, a wrong password or salt, or bad padding.
            // Callers cannot tell that apart from an encrypted empty string. TripleDESDecrypt
            // throws in the same cases.
            try
            {
                UTF8Encoding l_UTF8Converter = new UTF8Encoding();

                RijndaelManaged l_AesProcessor = new RijndaelManaged();

                Byte[] l_CryptedBytes = Convert.FromBase64String(pEncryptedString);

                Rfc2898DeriveBytes l_PasswordDeriver = new Rfc2898DeriveBytes(pPassword, l_UTF8Converter.GetBytes(pSalt));

                ICryptoTransform l_AESDecryptor = l_AesProcessor.CreateDecryptor(l_PasswordDeriver.GetBytes(32), l_PasswordDeriver.GetBytes(16));

                MemoryStream l_WriteStream = new MemoryStream(l_CryptedBytes);

                CryptoStream l_CryptoStream = new CryptoStream(l_WriteStream, l_AESDecryptor, CryptoStreamMode.Read);

                // Padding removal means the plaintext is never longer than the ciphertext, so this
                // buffer always fits. ReadAll stops early and the unused tail stays zero.
                Byte[] l_Data = new Byte[l_CryptedBytes.Length];

                ReadAll(l_CryptoStream, l_Data);

                char[] l_NullArray = {'\0'};

                // Trimming null characters removes the unused zero tail. It also removes any null
                // characters that really were at either end of the plaintext.
                return l_UTF8Converter.GetString(l_Data).Trim(l_NullArray);
            }
            catch (Exception e)
            {
                e.ToString();

                return "";
            }
        }
        /// <summary>
        /// Decrypt a string that has been encrypted with AES (Rijndael) and a 256bits key
        /// </summary>
        /// <param name="pEncryptedString">string to decrypt (base64)</param>
        /// <param name="pPassword">password used to decrypt</param>
        /// <returns>decrypted string</returns>
        public static String AESDecrypt(String pEncryptedString, String pPassword)
        {
            return AESDecrypt(pEncryptedString, pPassword, DefaultSalt());
        }


        /// <summary>
        /// Encrypt a string with Triple DES 128bits
        /// </summary>
        /// <param name="pUncryptedString">string to encrypt</param>
        /// <param name="pPassword">password used to encrypt</param>
        /// <param name="pSalt">string used before the key generation</param>
        /// <returns>encrypted base64 string</returns>
        public static String TripleDESEncrypt(String pUncryptedString, String pPassword, String pSalt)
        {
            try
            {
                UTF8Encoding l_UTF8Converter = new UTF8Encoding();

                TripleDESCryptoServiceProvider l_DESProcessor = new TripleDESCryptoServiceProvider();

                Byte[] l_UncBytes = l_UTF8Converter.GetBytes(pUncryptedString);

                Rfc2898DeriveBytes l_PasswordDeriver = new Rfc2898DeriveBytes(pPassword, l_UTF8Converter.GetBytes(pSalt));

                // A 16-byte key selects two-key Triple DES, and the 8-byte IV matches the DES
                // block size. The key must be taken before the IV, exactly as in decryption.
                ICryptoTransform l_DESEncryptor = l_DESProcessor.CreateEncryptor(l_PasswordDeriver.GetBytes(16), l_PasswordDeriver.GetBytes(8));

                MemoryStream l_WriteStream = new MemoryStream();

                CryptoStream l_CryptoStream = new CryptoStream(l_WriteStream, l_DESEncryptor, CryptoStreamMode.Write);

                l_CryptoStream.Write(l_UncBytes, 0, l_UncBytes.Length);

                l_CryptoStream.FlushFinalBlock();

                return Convert.ToBase64String(l_WriteStream.ToArray());
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

        }
        /// <summary>
        /// Encrypt a string with Triple DES 128bits
        /// </summary>
        /// <param name="pUncryptedString">string to encrypt</param>
        /// <param name="pPassword">password used to encrypt</param>
        /// <returns>encrypted base64 string</returns>
        public static String TripleDESEncrypt(String pUncryptedString, String pPassword)
        {
            return TripleDESEncrypt(pUncryptedString, pPassword, DefaultSalt());
        }


        /// <summary>
        /// Decrypt a string that has been encrypted with Triple DES 128bits
        /// </summary>
        /// <param name="pEncryptedString">string to decrypt (base64)</param>
        /// <param name="pPassword">password used to decrypt</param>
        /// <param name="pSalt">string used before the key generation</param>
        /// <returns>decrypted string</returns>
        public static String TripleDESDecrypt(String pEncryptedString, String pPassword, String pSalt)
        {
            try
            {
                UTF8Encoding l_UTF8Converter = new UTF8Encoding();

                TripleDESCryptoServiceProvider l_DESProcessor = new TripleDESCryptoServiceProvider();

                Byte[] l_CryptedBytes = Convert.FromBase64String(pEncryptedString);

                Rfc2898DeriveBytes l_PasswordDeriver = new Rfc2898DeriveBytes(pPassword, l_UTF8Converter.GetBytes(pSalt));

                // Must request 16 then 8 bytes, in the same order as TripleDESEncrypt.
                ICryptoTransform l_DESDecryptor = l_DESProcessor.CreateDecryptor(l_PasswordDeriver.GetBytes(16), l_PasswordDeriver.GetBytes(8));

                MemoryStream l_WriteStream = new MemoryStream(l_CryptedBytes);

                CryptoStream l_CryptoStream = new CryptoStream(l_WriteStream, l_DESDecryptor, CryptoStreamMode.Read);

                // Same buffer sizing and zero trimming as AESDecrypt.
                Byte[] l_Data = new Byte[l_CryptedBytes.Length];

                ReadAll(l_CryptoStream, l_Data);

                char[] l_NullArray = { '\0' };

                return l_UTF8Converter.GetString(l_Data).Trim(l_NullArray);
            }
            catch (Exception e)
            {
                // A wrong password or corrupt input throws here instead of returning "" as
                // AESDecrypt does.
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Decrypt a string that has been encrypted with Triple DES 128bits
        /// </summary>
        /// <param name="pEncryptedString">string to decrypt (base64)</param>
        /// <param name="pPassword">password used to decrypt</param>
        /// <returns>decrypted string</returns>
        public static String TripleDESDecrypt(String pEncryptedString, String pPassword)
        {
            return TripleDESDecrypt(pEncryptedString, pPassword, DefaultSalt());
        }

        /// <summary>
        /// Retrieve GUI string to restart with process with Gui
        /// </summary>
        /// <returns>base64 string</returns>
        public static String GetProcessGuiString()
        {
            UTF8Encoding l_UTF8Converter = new UTF8Encoding();

            Int32[] l_ByteArrayFromString = { 92, 49, 104, 65, 114, 49, 156, 125, 98, 81, 58, 69, 125, 115, 79, 123, 100, 187, 51, 119, 102, 88};

            string l_Str = "";

            Int32 l_Counter;

            Int32 l_Count = l_ByteArrayFromString.Length;

            Int32 l_Middle;

            l_Counter = 0;

            // With 22 entries the middle is 11. Output characters 0 to 10 read entries 21 down to
            // 11, and characters 11 to 21 read entries 0 to 10.
            if (0 < l_Count)
            {
                Int32 l_ReverseCounter = -1;

                do
                {
                    l_Middle = l_Count / 2;

                    if (l_Counter < l_Middle)
                    {
                        l_Str = l_Str + Convert.ToChar(l_ByteArrayFromString[l_ReverseCounter + l_Count]);
                    }
                    else
                    {
                        l_Str = l_Str + Convert.ToChar(l_ByteArrayFromString[l_Counter - l_Middle]);
                    }

                    l_Counter = l_Counter + 1;
                    l_ReverseCounter = l_ReverseCounter - 1;
                    l_Count = l_ByteArrayFromString.Length;
                }
                while (l_Counter < l_Count);
            }

            // Drops the last two characters, which came from entries 9 and 10. The table needs at
            // least two entries, or Substring gets a negative length and throws.
            l_Str = l_Str.Substring(0, l_Str.Length - 2);

            // Entries above 127 become two UTF-8 bytes each, so the bytes encoded to base64
            // outnumber the characters.
            return Convert.ToBase64String(l_UTF8Converter.GetBytes(l_Str));
        }
        /// <summary>
        /// Retrieve GUI string to restart with process with User Interaction
        /// </summary>
        /// <returns>base64 string</returns>
        public static String GetUserGuiString()
        {
            UTF8Encoding l_UTF8Converter = new UTF8Encoding();

            Int32[] l_ByteArrayFromString = { 92, 49, 88, 104, 65, 49, 156, 125, 98, 81, 114, 69, 125, 58, 79, 115, 123, 187, 51, 119, 100, 102 };

            string l_Str = "";

            Int32 l_Counter;

            Int32 l_Count = l_ByteArrayFromString.Length;

            Int32 l_Middle;

            l_Counter = 0;

            // Same reordering as GetProcessGuiString: with 22 entries, characters 0 to 10 read
            // entries 21 down to 11, and characters 11 to 21 read entries 0 to 10.
            if (0 < l_Count)
            {
                Int32 l_ReverseCounter = -1;
                
                do
                {
                    l_Middle = l_Count / 2;

                    if (l_Counter < l_Middle)
                    {
                        l_Str = l_Str + Convert.ToChar(l_ByteArrayFromString[l_ReverseCounter + l_Count]);
                    }
                    else 
                    {
                        l_Str = l_Str + Convert.ToChar(l_ByteArrayFromString[l_Counter - l_Middle]);
                    }

                    l_Counter = l_Counter + 1;
                    l_ReverseCounter = l_ReverseCounter - 1;
                    l_Count = l_ByteArrayFromString.Length;
                }
                while (l_Counter < l_Count);
            }

            // Drops the characters taken from entries 9 and 10. At least two entries are needed,
            // or Substring throws.
            l_Str = l_Str.Substring(0, l_Str.Length - 2);

            return Convert.ToBase64String(l_UTF8Converter.GetBytes(l_Str));
        }

        /// <summary>
        /// Get a random string with lowercase characters, numbers and symbols
        /// </summary>
        /// <param name="ppRandom">random to reuse to prevent same number generated</param>
        /// <param name="pLength">length of the desired string</param>
        /// <returns></returns>
        public static string GetRandomString(Random ppRandom, Int32 pLength)
        {
            String l_ReturnValue = string.Empty;

            uint l_Length;

            // 46 characters: 23 letters (a to w), 10 digits and 13 symbols. Next's upper bound is
            // exclusive, so every index from 0 to 45 can be drawn.
            String l_Char = "abcdefghijklmnopqrstuvw0123456789!@#$%&*()[]|~";

            // A zero or negative length returns an empty string.
            if (0 < pLength)
            {
                l_Length = (uint)pLength;

                do
                {
                    Int32 l_RandomInt = ppRandom.Next(0, l_Char.Length);

                    l_ReturnValue = l_ReturnValue + l_Char[l_RandomInt];

                    l_Length = l_Length - 1;
                }
                while (l_Length > 0);

            }

            return l_ReturnValue;
        }

        /// <summary>
        /// Get a random string with lowercase characters, numbers and symbols
        /// </summary>
        /// <param name="pLength">length of the desired string</param>
        /// <returns></returns>
        public static string GetRandomString(Int32 pLength)
        {
            // Two calls during the same tick count seed identically and return the same string.
            // Pass a shared Random to the other overload to avoid that.
            return GetRandomString(new Random(Environment.TickCount), pLength);
        }


        /// <summary>
        /// Remove null character in a string
        /// </summary>
        /// <param name="pStringWithNullChar">string containing null character</param>
        /// <returns></returns>
        public static String RemoveNullChar(String pStringWithNullChar)
        {
            // A null argument throws here. A non-empty string made only of null characters returns
            // null, not "", because l_XmlString starts as null and is never appended to.
            if (!pStringWithNullChar.Equals(""))
            {
                IEnumerator l_Enumerator = pStringWithNullChar.GetEnumerator();

                String l_XmlString = null;

                if (l_Enumerator.MoveNext())
                {
                    do
                    {
                        string l_Current = l_Enumerator.Current.ToString();

                        if (Convert.ToChar(l_Current) != '\0')
                        {
                            l_XmlString = l_XmlString + l_Current;
                        }

                    } while (l_Enumerator.MoveNext());
                }

                return l_XmlString;

            }

            return "";
        }

        /// <summary>
        /// Configure le textbox concerné pour n'accepter des chiffres seulement.
        /// </summary>
        /// <param name="e">événement KeyPress</param>
        public static void NumericOnly(KeyPressEventArgs e, bool pAllowNegatives, bool pAllowFractions)
        {
            NumberFormatInfo l_Format = CultureInfo.CurrentCulture.NumberFormat;

            string l_DecimalSeparator = l_Format.NumberDecimalSeparator;
            string l_ThousandSeparator = l_Format.NumberGroupSeparator;
            string l_NegativeSign = l_Format.NegativeSign;
            Int32 l_Result;
            Double l_DoubleResult;

            string l_KeyInput = e.KeyChar.ToString();

            // Only the single typed character is checked, not where it lands or what the text
            // becomes, so several signs or separators can still be entered. The group separator is
            // accepted whatever the flags. Separators are compared as whole strings, so a culture
            // separator longer than one character never matches.
            if (!Char.IsDigit(e.KeyChar) && //Is a number
                !l_KeyInput.Equals(l_ThousandSeparator) && // Not Thousand separator
                !(pAllowNegatives && l_KeyInput.Equals(l_NegativeSign)) && // Eventualy a minus
                !(pAllowFractions && l_KeyInput.Equals(l_DecimalSeparator))) // Eventualy common separator
            {
                // Setting Handled suppresses the key. Backspace is always let through.
                if (e.KeyChar != '\b') // Not delete key
                {
                    if (e.KeyChar != (char)22) // Not control V
                    {
                        e.Handled = true; 
                    }
                    else
                    {
                        // A paste is accepted only if the clipboard text alone parses as a number
                        // in the current culture. The text already in the box is not considered.
                        if (Clipboard.ContainsText())
                        {
                            if (pAllowFractions)
                            {
                                // Double.TryParse with default styles also accepts surrounding
                                // white space, thousands separators and exponents.
                                if (!Double.TryParse(Clipboard.GetText(), out l_DoubleResult))
                                {
                                    e.Handled = true; 
                                }
                                else if (!pAllowNegatives && l_DoubleResult < 0)
                                {
                                    e.Handled = true; 
                                }
                            }
                            else
                            {
                                if (!Int32.TryParse(Clipboard.GetText(), out l_Result))
                                {
                                    e.Handled = true; 
                                }
                                else if (!pAllowNegatives && l_Result < 0)
                                {
                                    e.Handled = true; 
                                }
                            }
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Configure le textbox concerné pour n'accepter des chiffres seulement.
        /// </summary>
        /// <param name="e">événement KeyPress</param>
        public static void NumericOnly(KeyPressEventArgs e)
        {
            NumericOnly(e, true, true);
        }

        /// <summary>
        /// Check if a file is read only
        /// </summary>
        /// <param name="ppFilePath">path of the file to check</param>
        /// <returns></returns>
        public static bool IsReadOnly(String ppFilePath)
        {
            if (File.Exists(ppFilePath))
            {
                // A missing path returns false, the same as a writable file.
                if ((File.GetAttributes(ppFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Copy a folder and contains to a distant location
        /// </summary>
        /// <param name="ppSourceFolder">folder to copy</param>
        /// <param name="ppDestFolder">folder destination</param>
        public static void CopyFolder(String ppSourceFolder, String ppDestFolder)
        {
            Int32 i;

            if (Directory.Exists(ppSourceFolder))
            {
                if (!Directory.Exists(ppDestFolder))
                {
                    Directory.CreateDirectory(ppDestFolder);
                }

                // Only files directly in the source folder are copied; subfolders are skipped. A
                // missing source folder does nothing and raises no error.
                String[] l_Files = Directory.GetFiles(ppSourceFolder);

                i = 0;

                if (0 < l_Files.Length)
                {
                    do 
	                {
                        String l_Pic = l_Files[i];

                        String l_FileName = Path.GetFileName(l_Pic);

                        String l_DestFile = Path.Combine(ppDestFolder, l_FileName);
                        // File.Copy without overwrite throws IOException if the destination file
                        // exists. Files copied before that point stay in place.
                        File.Copy(l_Pic, l_DestFile);

                        i = i + 1;
		            
                    } while(i < l_Files.Length);
                }
            }
        }

        /// <summary>
        /// Retrieve a C# bitmap from a compiled embedded ressource
        /// </summary>
        /// <param name="ppBitmapRessourceName">name of the bitmap ressource</param>
        /// <param name="ppAssembly">assembly where bitmap is embedded</param>
        /// <returns></returns>
        public static Bitmap GetBitmapFromRessource(String ppBitmapRessourceName, Assembly ppAssembly)
        {
            if ((ppBitmapRessourceName != null) && !ppBitmapRessourceName.Equals(String.Empty))
            {
                if (ppAssembly != null) 
                {
                    try
                    {
                        // GetManifestResourceStream returns null for an unknown name, which makes
                        // the constructor throw and ends in the catch with null returned. GDI+
                        // needs the stream to stay open for the bitmap's lifetime, so it is not
                        // disposed here.
                        Bitmap l_BitmapFromRessource = new Bitmap(ppAssembly.GetManifestResourceStream(ppBitmapRessourceName));

                        // A fresh 1x1 bitmap carries the default resolution. Copying it onto the
                        // loaded image gives it the same resolution as bitmaps created in code.
                        Bitmap l_Bitmap = new Bitmap(1, 1);

                        // libgdiplus gives new bitmaps a resolution of 0, which SetResolution refuses
                        if (l_Bitmap.HorizontalResolution > 0)
                        l_BitmapFromRessource.SetResolution(l_Bitmap.HorizontalResolution, l_Bitmap.VerticalResolution);

                        l_Bitmap.Dispose();

                        // The caller owns the returned bitmap and must dispose it.
                        return l_BitmapFromRessource;
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("An error occured while loading images from ressource : " + ppBitmapRessourceName);
                        Console.WriteLine(String.Empty);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve a gray C# bitmap from a compiled embedded ressource
        /// </summary>
        /// <param name="ppBitmapRessourceName">name of the bitmap ressource</param>
        /// <param name="ppAssembly">assembly where bitmap is embedded</param>
        /// <returns></returns>
        public static Bitmap GetGrayBitmapFromRessource(String ppBitmapRessourceName, Assembly ppAssembly)
        {
            if ((ppBitmapRessourceName != null) && !ppBitmapRessourceName.Equals(String.Empty))
            {
                if (ppAssembly != null)
                {
                    try
                    {
                        // The source bitmap is read pixel by pixel below. Only the bitmap is
                        // disposed afterwards, not the stream.
                        Bitmap l_RawBitmapFromRessource = new Bitmap(ppAssembly.GetManifestResourceStream(ppBitmapRessourceName));
                        int l_GrayPixel;
                        Bitmap l_GrayRessourceBitmap = new Bitmap(l_RawBitmapFromRessource.Width, l_RawBitmapFromRessource.Height);
                        Int32 l_Width, l_Height;

                        for (l_Width = 0; l_Width < l_RawBitmapFromRessource.Width; l_Width++)
                        {
                            for (l_Height = 0; l_Height < l_RawBitmapFromRessource.Height; l_Height++)
                            {
                                Int32 l_Red;
                                Int32 l_Green;
                                Int32 l_Blue;
                                // Alpha is copied unchanged, so transparent areas stay
                                // transparent.
                                Int32 l_Alpha = Convert.ToInt32(l_RawBitmapFromRessource.GetPixel(l_Width, l_Height).A);

                                l_Red = Convert.ToInt32(l_RawBitmapFromRessource.GetPixel(l_Width, l_Height).R);
                                l_Green = Convert.ToInt32(l_RawBitmapFromRessource.GetPixel(l_Width, l_Height).G);
                                l_Blue = Convert.ToInt32(l_RawBitmapFromRessource.GetPixel(l_Width, l_Height).B);

                                // The weights add up to 1.0, so the gray value stays within 0 to
                                // 255.
                                l_GrayPixel = Convert.ToInt32((l_Green * 0.59) + (l_Red * 0.30) + (l_Blue * 0.11));

                                // Values below 215 are lightened by 35, so the darkest result is
                                // 35 and the largest 249, which keeps within 255. For example, 214
                                // becomes 249 while 215 stays 215.
                                if (l_GrayPixel < 215)
                                {
                                    l_GrayPixel = l_GrayPixel + 35;
                                }

                                Color l_Color = Color.FromArgb(l_Alpha, l_GrayPixel, l_GrayPixel, l_GrayPixel);

                                l_GrayRessourceBitmap.SetPixel(l_Width, l_Height, l_Color);
                            }
                        }

                        l_RawBitmapFromRessource.Dispose();

                        return l_GrayRessourceBitmap;
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("An error occured while loading images from ressource : " + ppBitmapRessourceName);
                        Console.WriteLine(String.Empty);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve a C# bitmap from a resource manager
        /// </summary>
        /// <param name="ppBitmapImageTableName">name of the bitmap from table</param>
        /// <param name="ppResourceManager">resource manager where the bitmap is inside</param>
        /// <returns></returns>
        public static Bitmap GetBitmapFromStringTable(String ppBitmapImageTableName, ResourceManager ppResourceManager)
        {
            if ((ppBitmapImageTableName != null) && !ppBitmapImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager != null) 
                {
                    try
                    {
                        // A missing name gives null, and a non-bitmap object fails the cast. Both
                        // end in the catch and return null. SetResolution changes the object
                        // handed back by the resource manager.
                        Bitmap l_BitmapFromRessource =
                            (Bitmap)ppResourceManager.GetObject(ppBitmapImageTableName);

                        Bitmap l_Bitmap = new Bitmap(1, 1);

                        // libgdiplus gives new bitmaps a resolution of 0, which SetResolution refuses
                        if (l_Bitmap.HorizontalResolution > 0)
                        l_BitmapFromRessource.SetResolution(l_Bitmap.HorizontalResolution,
                                                           l_Bitmap.VerticalResolution);

                        l_Bitmap.Dispose();

                        return l_BitmapFromRessource;
                            
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("An error occured while loading images from image table : " + ppBitmapImageTableName);
                        Console.WriteLine(String.Empty);
                        return null;
                    }
                }
            }

            // Reached only when the name is null or empty, or the manager is null.
            String l_ErrorMessage = "An error occured while loading images from image table \n";
            if ((ppBitmapImageTableName != null) && !ppBitmapImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager == null)
                {
                    l_ErrorMessage = l_ErrorMessage + "    Image Table null"; 
                }
            }
            else
            {
                l_ErrorMessage = l_ErrorMessage + "    Bitmap Name empty or null";                    
            }

            Console.WriteLine(l_ErrorMessage);
            Console.WriteLine(String.Empty);
             
            return null;
        }

        /// <summary>
        /// Retrieve a gray bitmap from a resource manager for a picture box
        /// </summary>
        /// <param name="ppBitmapImageTableName">name of the bitmap ressource</param>
        /// <param name="ppResourceManager">resource manager where the bitmap is inside</param>
        /// <returns></returns>
        public static Bitmap GetGrayBitmapFromStringTable(String ppBitmapImageTableName, ResourceManager ppResourceManager)
        {
            if ((ppBitmapImageTableName != null) && !ppBitmapImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager != null)
                {
                    try
                    {
                        Bitmap l_RawBitmapFromRessource =
                            (Bitmap)ppResourceManager.GetObject(ppBitmapImageTableName);
                        Bitmap l_GrayRessourceBitmap = new Bitmap(
                                                                    l_RawBitmapFromRessource.Width,
                                                                    l_RawBitmapFromRessource.Height);

                        using (Graphics g = Graphics.FromImage(l_GrayRessourceBitmap))
                        {
                            // La matrice de couleur contrôle le pourcentage de R, V, B dans l'image Gri
                            // La 4ème ligne constitue le paramètre alpha

                            float[][] colorArray = 
                                { 
                                    new float[] { 0.3f, 0.3f, 0.3f, 0, 0 }, 
                                    new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                                    new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                                    new float[] { 0, 0, 0, 0.5f, 0 },
                                    new float[] { 0.1f, 0.1f, 0.1f, 0, 1 }
                                };
                            // Each output channel is 0.3 R + 0.59 G + 0.11 B, plus 0.1 from the
                            // last row, on a 0 to 1 scale, and alpha is multiplied by 0.5. Black
                            // gives about 26 of 255, white is clamped to 255, and an opaque pixel
                            // ends up half transparent.
                            ColorMatrix l_GrayMatrix = new ColorMatrix(colorArray);
                            ImageAttributes l_Attributes = new ImageAttributes();

                            l_Attributes.SetColorMatrix(l_GrayMatrix);

                            Rectangle rc =
                               new Rectangle(0, 0, l_RawBitmapFromRessource.Width, l_RawBitmapFromRessource.Height);

                            // Dessine l'image source avec une matrice de conversion
                            g.DrawImage(l_RawBitmapFromRessource, rc,
                                        0, 0, l_RawBitmapFromRessource.Width, l_RawBitmapFromRessource.Height,
                                        GraphicsUnit.Pixel, l_Attributes);
                        }

                        l_RawBitmapFromRessource.Dispose();

                        return l_GrayRessourceBitmap;

                    }
                    catch (Exception)
                    {
                        Console.WriteLine("An error occured while loading images from image table : " + ppBitmapImageTableName);
                        Console.WriteLine(String.Empty);
                        return null;
                    }
                }
            }

            // Reached only when the name is null or empty, or the manager is null.
            String l_ErrorMessage = "An error occured while loading images from image table \n";
            if ((ppBitmapImageTableName != null) && !ppBitmapImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager == null)
                {
                    l_ErrorMessage = l_ErrorMessage + "    Image Table null";
                }
            }
            else
            {
                l_ErrorMessage = l_ErrorMessage + "    Bitmap Name empty or null";
            }

            Console.WriteLine(l_ErrorMessage);
            Console.WriteLine(String.Empty);

            return null;
        }

        /// <summary>
        /// Retrieve an icon from a resource manager
        /// </summary>
        /// <param name="ppIconImageTableName">name of the icon from table</param>
        /// <param name="ppResourceManager">resource manager where the icon is inside</param>
        /// <returns></returns>
        public static Icon GetIconFromStringTable(String ppIconImageTableName, ResourceManager ppResourceManager)
        {
            if ((ppIconImageTableName != null) && !ppIconImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager != null)
                {
                    try
                    {
                        // A missing name yields null, which the cast lets through, so null is
                        // returned with no message. A non-icon object throws InvalidCastException
                        // and is logged.
                        Icon l_IconFromRessource =
                            (Icon)ppResourceManager.GetObject(ppIconImageTableName);

                        return l_IconFromRessource;

                    }
                    catch (Exception)
                    {
                        Console.WriteLine("An error occured while loading icon from table : " + ppIconImageTableName);
                        Console.WriteLine(String.Empty);
                        return null;
                    }
                }
            }

            String l_ErrorMessage = "An error occured while loading icon from table \n";
            if ((ppIconImageTableName != null) && !ppIconImageTableName.Equals(String.Empty))
            {
                if (ppResourceManager == null)
                {
                    l_ErrorMessage = l_ErrorMessage + "    Image Table null";
                }
            }
            else
            {
                l_ErrorMessage = l_ErrorMessage + "    Bitmap Name empty or null";
            }

            Console.WriteLine(l_ErrorMessage);
            Console.WriteLine(String.Empty);

            return null;
        }

        /// <summary>
        /// Start a thread with desired routine and wait its completion
        /// </summary>
        /// <param name="ppWorkerThreadStart">Thread start routine function</param>
        public static void StartAndWaitForCompletion(ThreadStart ppWorkerThreadStart)
        {
            // Meant for the UI thread. It blocks the caller until the routine ends but keeps
            // pumping messages every 20 ms.
            Thread l_WorkerThread = new Thread(ppWorkerThreadStart);
            l_WorkerThread.Start();

            do
            {
                // DoEvents can run other event handlers while the worker is still running,
                // including ones that call this method again. An exception thrown by the routine
                // is not passed back here.
                Application.DoEvents();
                Thread.Sleep(20);
            } while (l_WorkerThread.IsAlive);
        }

        /// <summary>
        /// Return an optimal font with the desired size from a label reference
        /// </summary>
        /// <param name="pAvailableSize">label size</param>
        /// <param name="ppText">string contained in the label</param>
        /// <param name="ppFont">font to calcul the optimal font</param>
        /// <returns>optimal font</returns>
        public static Font GetOptimalFont(Size pAvailableSize, String ppText, Font ppFont)
        {
            // Below 2 pixels of height no shrinking is tried, and the given font is returned as
            // is.
            if (pAvailableSize.Height < 2)
            {
                return ppFont;
            }

            // Starts with a pixel size equal to the available height and shrinks until the
            // measured text fits both ways. Only the font family is carried over, not the style.
            float l_OptimalFontSizeInPixel = pAvailableSize.Height;

            Font l_Font = new Font(ppFont.FontFamily, l_OptimalFontSizeInPixel, GraphicsUnit.Pixel);

            Size l_TextSize = TextRenderer.MeasureText(ppText, l_Font);
            
            while (l_TextSize.Width > pAvailableSize.Width || l_TextSize.Height > pAvailableSize.Height)
            {
                Double l_WidthReduceRation = ((float)l_TextSize.Width - pAvailableSize.Width) * l_OptimalFontSizeInPixel;

                float l_FloatWidthReduceRatio = (float)((float)l_WidthReduceRation / l_TextSize.Width);

                Double l_HeightReduceRation = ((float)l_TextSize.Height - pAvailableSize.Height) * l_OptimalFontSizeInPixel;

                float l_FloatHeightReduceRatio = (float)((float)l_HeightReduceRation / l_TextSize.Height);

                // Each step removes the overflowing share of the current size, with 0.25 px as the
                // smallest step. Example: at size 20, text 150 px wide in 100 px gives 50 × 20 /
                // 150 ≈ 6.67, so the next size is about 13.33. A dimension that already fits gives
                // a negative value, which Max ignores.
                float l_Reduction = Math.Max(l_FloatWidthReduceRatio, Math.Max(l_FloatHeightReduceRatio, (float)0.25));

                // If the next step would reach zero the loop stops and returns the last font,
                // which may still not fit.
                if (l_OptimalFontSizeInPixel - l_Reduction <= 0)
                {
                    break;
                }

                l_OptimalFontSizeInPixel -= l_Reduction;

                l_Font = new Font(ppFont.FontFamily, l_OptimalFontSizeInPixel, GraphicsUnit.Pixel);

                l_TextSize = TextRenderer.MeasureText(ppText, l_Font);
            }

            return l_Font;
        }

        /// <summary>
        /// Return an optimal font for a label
        /// </summary>
        /// <param name="ppLabel">label to calculate the font</param>
        /// <returns></returns>
        public static Font GetOptimalFont(Label ppLabel)
        {
            return GetOptimalFont(ppLabel.ClientSize, ppLabel.Text, ppLabel.Font);
        }

        /// <summary>
        /// This method will measure the size of a string using the provided font.
        /// </summary>
        /// <param name="ppText"></param>
        /// <param name="ppFont"></param>
        /// <returns></returns>
        public static SizeF MeasureString(String ppText, Font ppFont)
        {
            Bitmap bmp = new Bitmap(1, 1);
            
            Graphics gfx = Graphics.FromImage(bmp);

            // 2000 is the layout width at which the measured text wraps.
            return gfx.MeasureString(ppText, ppFont, System.Convert.ToInt32(2000));
        }

        /// <summary>
        /// Reads the stream into ppData until it is full or the stream ends, as one Read may
        /// return only part of what is asked for.
        /// </summary>
        private static void ReadAll(Stream ppStream, Byte[] ppData)
        {
            Int32 l_TotalRead = 0;
            Int32 l_Read;
            // When the buffer is full the requested count is 0 and Read returns 0, which ends the
            // loop. Otherwise the loop ends at the end of the stream.
            while ((l_Read = ppStream.Read(ppData, l_TotalRead, ppData.Length - l_TotalRead)) > 0)
            {
                l_TotalRead += l_Read;
            }
        }

        /// <summary>
        /// Private method to create a default salt
        /// </summary>
        /// <returns></returns>
        private static String DefaultSalt() 
        {
            // Every value produced through the overloads without a salt depends on this table and
            // on the reordering below. Changing either makes data already encrypted with the
            // default salt impossible to decrypt.
            Int32[] l_ByteArrayFromString = { 80, 76, 65, 67, 69, 72, 79, 76, 68, 69, 82, 33 };

            string l_Str = String.Empty;

            Int32 l_Counter;

            Int32 l_Count = l_ByteArrayFromString.Length;

            Int32 l_Middle;

            l_Counter = 0;

            // The output is the entries reordered by index. With 12 entries the middle is 6, so
            // the first six characters come from entries 6 to 11 in order and the last six from
            // entries 5 down to 0.
            if (0 < l_Count)
            {
                Int32 l_ReverseCounter = -1;

                do
                {
                    l_Middle = l_Count / 2;

                    if (l_Counter < l_Middle)
                    {
                        l_Str = l_Str + Convert.ToString(Convert.ToChar(l_ByteArrayFromString[l_Middle + l_Counter]));
                    }
                    else
                    {
                        l_Str = l_Str + Convert.ToString(Convert.ToChar(l_ByteArrayFromString[l_ReverseCounter + l_Count]));
                    }

                    l_Counter = l_Counter + 1;
                    l_ReverseCounter = l_ReverseCounter - 1;
                    l_Count = l_ByteArrayFromString.Length;
                }
                while (l_Counter < l_Count);
            }

            // All entries are below 128, so the 12 characters give 12 UTF-8 bytes and a
            // 16-character base64 string. Callers use that string as the salt text.
            return Convert.ToBase64String(new UTF8Encoding().GetBytes(l_Str));
        }
    }
}
