using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;

namespace ConsoleApp1
{
    static class Module1
    {
        /// <summary>
        /// Returns descendants in document order; the passed element itself is never tested. The
        /// whole class value must equal className exactly.
        /// </summary>
        public static List<XmlElement> GetElementsByClass(XmlElement doc, string className)
        {
            List<XmlElement> found = new List<XmlElement>();
            foreach (XmlElement tag in doc.SelectNodes("*"))
            {
                if (tag.GetAttribute("class") == className) found.Add(tag);
                if (tag.HasChildNodes)
                    if (tag.SelectSingleNode("*") != null)
                    {
                        List<XmlElement> subList = GetElementsByClass(tag, className);
                        foreach (XmlElement element in subList) found.Add(element);
                    }
            }
            return found;
        }

        [STAThread]
        public static void Main()
        {
            string exeFilePath;
            string exeDirPath;
            List<string> folders = new List<string>();
            exeFilePath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            exeDirPath = Path.GetDirectoryName(exeFilePath);
            foreach (string folder in Directory.GetDirectories(exeDirPath))
                folders.Add(Path.GetFileName(folder));

            Console.WriteLine("\r\nFolders in this directory:");

            foreach (string folder in folders)
                Console.Write("\r\n" + folder);

            Console.Write("\r\n");

            XmlDocument myIndexFile = new XmlDocument();
            // The relative path resolves against the current directory, not the exe folder, and
            // the file must be well-formed XML.
            myIndexFile.Load("index.html");

            var buttons = GetElementsByClass(myIndexFile.DocumentElement, "button");
            var inner = GetElementsByClass(myIndexFile.DocumentElement, "inner");

            // Removes every button but the first, from last to first, so earlier indexes stay
            // valid: with 4 buttons, indexes 3, 2 and 1 go. These buttons must be direct children
            // of the first "inner" element, or RemoveChild throws.
            for (int i = buttons.Count; i >= 2; i--) inner[0].RemoveChild(buttons[i - 1]);

            foreach (string folder in folders)
            {
                XmlElement myNewElement = myIndexFile.CreateElement("a");
                myNewElement.InnerText = folder;
                myNewElement.SetAttribute("href", string.Format("{0}/index.html", folder));
                myNewElement.SetAttribute("class", "button");
                inner[0].AppendChild(myNewElement);
            }

            myIndexFile.Save("index.html");

            Console.Write("\r\nPress any key to exit... ");
            Console.ReadKey(true);
        }
    }
}
