/*
 * Reads and edits the custom wipe definitions stored as XML at CustomWipeStore.DefinitionsPath.
 * Listing names and removing wipes parse the file through LoadDefinitions and work on its Wipe
 * elements. Pass counts and existence checks go through CustomWipeStore.LoadCustomWipe instead.
 * The listing and removal paths first check HasCustomWipeFile and turn any exception into a logged
 * null or false. The two settings images are blank 16 by 16 pictures from BlankImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using KellermanSoftware.NetLoggingLibrary;

namespace XLDelete2
{
    static partial class WipeHelpers
    {
        /// <summary>
        /// The names of the stored custom wipes, or null when there is no definitions file or no wipe.
        /// </summary>
        internal static string[] GetCustomWipeNames()
        {
            try
            {
                if (!HasCustomWipeFile())
                {
                    return null;
                }
                List<string> names = new List<string>();
                // A name that appears twice is listed once, in the order it first appears; two
                // Wipe elements named "A" give the single entry "A".
                foreach (XmlNode node in LoadDefinitions().SelectNodes("//Wipe/Name"))
                {
                    if (!names.Contains(node.InnerText))
                    {
                        names.Add(node.InnerText);
                    }
                }
                // An empty list becomes null, so callers only need to test for null.
                return names.Count == 0 ? null : names.ToArray();
            }
            catch (Exception e)
            {
                Log.LogException(e);
                return null;
            }
        }

        internal static int GetCustomWipePassCount(string name)
        {
            var passes = CustomWipeStore.LoadCustomWipe(name);
            // A name with no stored wipe counts as zero passes.
            return passes == null ? 0 : passes.Count;
        }

        /// <summary>
        /// Removes every stored wipe of that name and rewrites the file; false when none was removed.
        /// </summary>
        internal static bool RemoveCustomWipe(string name)
        {
            try
            {
                if (!HasCustomWipeFile())
                {
                    return false;
                }
                var document = LoadDefinitions();
                // Matches are collected first and removed after the loop, so the tree is not
                // changed while SelectNodes' results are being enumerated.
                List<XmlNode> wipes = new List<XmlNode>();
                foreach (XmlNode wipe in document.SelectNodes("//Wipe"))
                {
                    // A Wipe element with no Name child makes SelectSingleNode return null, so
                    // reading InnerText throws and the catch returns false.
                    if (wipe.SelectSingleNode("Name").InnerText == name)
                    {
                        wipes.Add(wipe);
                    }
                }
                foreach (XmlNode wipe in wipes)
                {
                    wipe.ParentNode.RemoveChild(wipe);
                }
                // The file is written back even when nothing matched.
                document.Save(CustomWipeStore.DefinitionsPath);
                return wipes.Count > 0;
            }
            catch (Exception e)
            {
                Log.LogException(e);
                return false;
            }
        }

        private static XmlDocument LoadDefinitions()
        {
            var document = new XmlDocument();
            // With no resolver, nothing the XML refers to outside itself is fetched while parsing.
            document.XmlResolver = null;
            document.LoadXml(File.ReadAllText(CustomWipeStore.DefinitionsPath));
            return document;
        }

        internal static bool CustomWipeExists(string name)
        {
            return CustomWipeStore.LoadCustomWipe(name) != null;
        }

        internal static bool HasCustomWipeFile()
        {
            return File.Exists(CustomWipeStore.DefinitionsPath);
        }

        internal static Image GetWipeSettingsImage()
        {
            return BlankImage(16, 16);
        }

        internal static Image GetGeneralSettingsImage()
        {
            return BlankImage(16, 16);
        }
    }
}
