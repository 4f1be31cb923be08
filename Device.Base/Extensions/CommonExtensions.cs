using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Device.Base.Helpers;
using Device.Resources.Resources;
using Microsoft.Practices.Prism.PubSubEvents;
using Newtonsoft.Json;

namespace Device.Base.Extensions
{
    /// <summary>
    /// Helpers used across the device library and the configurator.
    /// </summary>
    public static class CommonExtensions
    {
        private static readonly JsonSerializerSettings CopySettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        /// <summary>
        /// The error text shown to the user: the message of the exception and of its inner exceptions.
        /// </summary>
        public static string FormatException(this Exception exception)
        {
            var text = new StringBuilder(DeviceStrings.messageTheFollowingErrorOccurred);
            for (var ex = exception; ex != null; ex = ex.InnerException)
                text.Append(" ").Append(ex.Message);
            return text.ToString();
        }

        /// <summary>
        /// A copy that shares no object with the source, made by a JSON round trip.
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, CopySettings), CopySettings);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Adds the entry or replaces its value.
        /// </summary>
        public static void Set<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        public static bool ContainsFile(this string directory, string fileName)
        {
            return File.Exists(Path.Combine(directory, fileName));
        }

        public static string AppendExtension(this string fileName, string extension)
        {
            return fileName + "." + extension;
        }

        /// <summary>
        /// Encrypts text with AES; key and IV come from the password and salt. The result is Base64.
        /// </summary>
        public static string SymmetricEncode(this string text, string salt, string password)
        {
            using (var aes = CreateAes(salt, password))
            using (var encryptor = aes.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Reverses SymmetricEncode; text encoded with another password or salt throws CryptographicException.
        /// </summary>
        public static string SymmetricDecode(this string text, string salt, string password)
        {
            using (var aes = CreateAes(salt, password))
            using (var decryptor = aes.CreateDecryptor())
            {
                var data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Shows an operation's error to the user.
        /// </summary>
        public static void DisplayOperationResult(this IEventAggregator ag, string title, Exception exception)
        {
            MessageSender.SendErrorMessage(ag, title, exception.FormatException());
        }

        public static void BasicNotificationMessage(this IEventAggregator ag, string title, string message)
        {
            MessageSender.SendNotification(ag, title, message);
        }

        private static Aes CreateAes(string salt, string password)
        {
            var aes = Aes.Create();
            using (var keys = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt), 1000))
            {
                aes.Key = keys.GetBytes(32);
                aes.IV = keys.GetBytes(16);
            }
            return aes;
        }
    }
}
