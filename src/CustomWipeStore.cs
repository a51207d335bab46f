/*
 * Stores custom wipe definitions as Wipe elements under one CustomWipes root in a shared XML file,
 * and reads them back by name. SaveCustomWipe loads the existing file or builds a new document,
 * appends one Wipe node, then rewrites the whole file. The Wipe node holds a Name element carrying
 * the pass count and one numbered Pass element per pass. LoadCustomWipe scans the Wipe nodes for a
 * matching Name and rebuilds the pass list from the Pass elements. Both methods catch any
 * exception, log it, and report the failure as false or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using KellermanSoftware.NetLoggingLibrary;

namespace XLDelete2
{
    sealed class CustomWipeStore
    {
        /// <summary>
        /// The path is the common application data folder plus an "XL Delete" subfolder;
        /// File.CreateText does not create that subfolder, so a save while it is absent throws, is
        /// logged, and returns false.
        /// </summary>
        public static string DefinitionsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), String.Format("XL Delete{0}CustomWipes.xml", Path.DirectorySeparatorChar));

        /// <summary>
        /// Save a Custom wipe definition (.xml file)
        /// </summary>
        /// <param name="name">Name of the wipe</param>
        /// <param name="passes">Each array represents a pass.  A byte[3] array where each element is 0 represents a pass type of "Random"</param>
        public static bool SaveCustomWipe(string name, List<byte[]> passes)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading the file fetches no external DTDs or entities.
            xmlDoc.XmlResolver = null;
            
            try
            {
                //Check to see if the file already exists
                if (File.Exists(DefinitionsPath))
                {
                    //Read the file into the XML document
                    using (StreamReader textReader = File.OpenText(DefinitionsPath))
                    {
                        // A malformed file makes LoadXml throw, so the save returns false and the
                        // existing file is left unchanged.
                        xmlDoc.LoadXml(textReader.ReadToEnd());
                    }
                }
                else
                {
                    //add the xml declaration section
                    XmlDeclaration xmldecl;
                    // An empty encoding string leaves the encoding attribute out of the
                    // declaration; "yes" marks the document as standalone.
                    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "", "yes");
                    xmlDoc.PrependChild(xmldecl);
                    
                    //Add a comment section
                    XmlComment comment = xmlDoc.CreateComment("XL Delete Custom Wipe Definitions");
                    xmlDoc.AppendChild(comment);
                
                    //Add the main node
                    XmlElement root = xmlDoc.CreateElement("CustomWipes");
                    xmlDoc.AppendChild(root);
                }

                //Main Node
                XmlNode rootNode = xmlDoc.SelectSingleNode("//CustomWipes");
                // If the loaded file has no CustomWipes element, rootNode is null and the
                // AppendChild call below throws, so the save fails and returns false.
                XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Element, "Wipe", "");

                //Header
                XmlElement element1 = xmlDoc.CreateElement("Name");
                XmlAttribute newAttribute = xmlDoc.CreateAttribute("Passes");
                element1.InnerText = name;
                // LoadCustomWipe parses this count to decide how many Pass elements to read, so it
                // must match the number of Pass elements written below.
                newAttribute.Value = passes.Count.ToString();
                element1.Attributes.Append(newAttribute);
                newNode.AppendChild(element1);
                
                //Passes
                for (int i = 0; i < passes.Count; i++)
                {
                    byte[] data = passes[i];
                    // Pass elements are numbered from one (Pass1, Pass2 and so on), matching the
                    // 1-based loop in LoadCustomWipe.
                    element1 = xmlDoc.CreateElement("Pass" + (i + 1).ToString());
                    // The pass bytes are stored as base64; for example, a single 0xFF byte is
                    // stored as "/w==".
                    element1.InnerText = System.Convert.ToBase64String(data, 0, data.Length);
                    
                    //Len attribute
                    newAttribute = xmlDoc.CreateAttribute("Length");
                    newAttribute.Value = data.Length.ToString();
                    element1.Attributes.Append(newAttribute);

                    //Random Attribute
                    newAttribute = xmlDoc.CreateAttribute("Random");

                    // Only an array of exactly three zero bytes is marked random: {0,0,0} gives
                    // "True", while {0,0,1} and {0,0,0,0} give "False". bool.ToString produces the
                    // capitalised "True" that LoadCustomWipe compares against.
                    if (data.Length == 3)
                        newAttribute.Value = ((data[0] == 0 && data[1] == 0 && data[2] == 0)).ToString();
                    else
                        newAttribute.Value = "False";

                    element1.Attributes.Append(newAttribute);
                    newNode.AppendChild(element1);
                }

                // Names are not checked for duplicates, so saving an existing name adds a second
                // Wipe node. LoadCustomWipe then returns the last matching node, because each
                // match replaces the list.
                rootNode.AppendChild(newNode);

                //Create the stream writer, write the file, close the stream
                using (StreamWriter textWriter = File.CreateText(DefinitionsPath))
                {
                    // CreateText truncates the file, so the whole document, old wipes included, is
                    // written out again.
                    xmlDoc.Save(textWriter);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Load a Custom wipe definition (.xml file)
        /// </summary>
        public static List<byte[]> LoadCustomWipe(string name)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            
            try
            {
                if (WipeHelpers.HasCustomWipeFile() == false)
                {
                    return null;
                }
                //Read the file into the XML document
                List<byte[]> passes = null;

                using (StreamReader textReader = File.OpenText(DefinitionsPath))
                {
                    xmlDoc.LoadXml(textReader.ReadToEnd());
                }
                
                //Get all the wipes
                XmlNodeList tempNodeList = xmlDoc.SelectNodes("//Wipe");

                if (tempNodeList == null)
                {
                    return null;
                }

                for (int i = 0; i < tempNodeList.Count; i++)
                {
                    XmlNode item = tempNodeList[i];

                    // The name comparison is exact and case-sensitive; a Wipe node without a Name
                    // child throws here, and the whole load returns null.
                    if (name == item.SelectSingleNode("Name").InnerText)
                    {
                        int length = 0;
                        // A missing or non-numeric Passes attribute throws, so the load returns
                        // null rather than a partial list.
                        int passesCount = int.Parse(item.SelectSingleNode("Name").Attributes["Passes"].Value);
                        passes = new List<byte[]>(passesCount);

                        for (int j = 1; j <= passesCount; j++)
                        {
                            //If the pass is random
                            if (item.SelectSingleNode("Pass" + j).Attributes["Random"].Value == "True")
                            {
                                // A random pass comes back as three zero bytes, the same marker
                                // the save step and FileWiper test for.
                                passes.Add(new byte[3]);
                            }
                            else
                            {
                                // The Length attribute only sizes an array that FromBase64String
                                // then replaces, so the returned length follows the base64 text.
                                length = int.Parse(item.SelectSingleNode("Pass" + j).Attributes["Length"].Value);
                                string content = item.SelectSingleNode("Pass" + j).InnerText;
                                byte[] contentbyte = new byte[length];
                                contentbyte = Convert.FromBase64String(content);
                                passes.Add(contentbyte);
                            }
                        }
                    }
                }

                // The result is still null when no Wipe node has the requested name.
                return passes;
            }
            catch (Exception e)
            {
                Log.LogException(e);
                return null;
            }
        }
    }
}
