using System;
using System.Security.Cryptography;
using System.Text;

namespace Device.Configurator
{
    /// <summary>
    /// Makes the key of the device files from an identifier of this machine.
    /// </summary>
    internal static class HashHelper
    {
        /// <summary>
        /// An identifier of this machine, from its name.
        /// </summary>
        public static long GenerateDeviceId()
        {
            return BitConverter.ToInt64(Hash(Encoding.UTF8.GetBytes(Environment.MachineName)), 0);
        }

        /// <summary>
        /// A key made from the bytes: their SHA-256 hash in hexadecimal.
        /// </summary>
        public static string GenerateKey(byte[] data)
        {
            return BitConverter.ToString(Hash(data)).Replace("-", "");
        }

        private static byte[] Hash(byte[] data)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(data);
            }
        }
    }
}
