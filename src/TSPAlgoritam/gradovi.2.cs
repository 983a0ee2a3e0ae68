/*
 * Loads one XML problem file when constructed and returns the text of nodes beneath its root
 * element by section and name. Both steps turn any failure into an Exception carrying the original
 * message.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace tsp
{
    public class gradovi {

        private XmlDocument document;
        private string fileName;

        public gradovi(string file)
        {
            this.fileName = file;

            document = new XmlDocument();
            // With no resolver, external resources such as a DTD referenced by the file are not
            // fetched while loading.
            document.XmlResolver = null;
            try
            {
                document.Load(fileName);

            }
            catch (Exception ex)
            {
                throw new Exception("Ne mogu otvoriti datoteku! Err Msg:" + ex.Message);
            }
        }
        public string GetValue(string section, string name)
        {
            try
            {
                // A path that matches nothing gives null, so reading InnerText throws and lands in
                // the catch.
                return document.DocumentElement.SelectSingleNode(section + "/" + name).InnerText;
            }
            catch (Exception ex)
            {
                // A missing node is an error that the caller shows, not a value.
                throw new Exception("Ne mogu procitati " + section + "/" + name + "! Err Msg:" + ex.Message);
            }
        }
    
    }
}
