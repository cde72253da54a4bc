/*
 * Computes lowercase hexadecimal MD5 digests, 32 characters long, either of a byte array or of a
 * whole file's contents. Any exception, such as null data or a file that can't be read, is
 * swallowed, and the method returns an empty string instead.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace UniLib
{
    public static class Md5Checksum
    {
        /// <summary>
        /// 메모리 상의 바이트 배열로부터 MD5체크섬을 구함
        /// </summary>
        public static string FromMemory(byte[] data)
        {
            try
            {
                // BitConverter gives "AB-CD-..." pairs; removing the dashes and lowering the case
                // gives "abcd...".
                return BitConverter.ToString(MD5.Create().ComputeHash(data)).Replace("-", "").ToLower();
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// 파일로부터 MD5체크섬을 구함
        /// </summary>
        public static string FromFile(string filename)
        {
            try
            {
                // The whole file is read into memory before hashing.
                byte[] binaryData = File.ReadAllBytes(filename);
                return BitConverter.ToString(MD5.Create().ComputeHash(binaryData)).Replace("-", "").ToLower();
            }
            catch (Exception) { }
            return "";
        }
    }
}
