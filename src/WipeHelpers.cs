using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace XLDelete2
{
    /// <summary>
    /// Shared helpers. A method taking a form or object first stands for an instance method of
    /// that class; the helpers are split by area over the WipeHelpers.*.cs files.
    /// </summary>
    static partial class WipeHelpers
    {
        private static readonly WipeOptions registration = new WipeOptions();

        /// <summary>
        /// The options object shared by a run.
        /// </summary>
        internal static WipeOptions GetRegistration()
        {
            return registration;
        }

        /// <summary>
        /// Base64 SHA-1 of a string; null when there is no string to hash.
        /// </summary>
        internal static string HashString(string text)
        {
            if (text == null)
            {
                return null;
            }
            using (SHA1 sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// Tells a TaskArguments which switches exist.
        /// </summary>
        internal static void RegisterArguments(Dictionary<string, ArgumentKind> argumentSet, TaskArguments arguments)
        {
            foreach (KeyValuePair<string, ArgumentKind> entry in argumentSet)
            {
                arguments.Switches[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// A blank image standing in for the program's artwork.
        /// </summary>
        internal static Image BlankImage(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
