/*
 * Finds where a field sits on the work item form by parsing the XML in DisplayForm. GetCategorie
 * finds the first Control element whose text contains the quoted reference name. GetGroupOrTab
 * then walks up its ancestors to the nearest labelled Group. That label is returned, otherwise the
 * document identifier.
 */
using System;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System.Xml.Linq;

namespace WordTemplate1.Methodes
{
    public class SchemaWI
    {
        public static string GetCategorie(WorkItem w, Field f)
        {
            // The form text is read as UTF-8 bytes with DTDs ignored and no resolver. Because
            // loading happens before the try, malformed XML reaches the caller instead of yielding
            // an empty string.
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(w.DisplayForm);
            System.IO.MemoryStream stream = new System.IO.MemoryStream(byteArray);

            var doc = XDocument.Load(System.Xml.XmlReader.Create(stream, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null }));
            try
            {
                // Matches the quoted reference name, so a field whose reference name is contained
                // in another's does not match that other control.
                var lstNode = doc.DescendantNodes().ToList().Where(x => x.ToString().Contains("\"" + f.ReferenceName + "\"") && x.ToString().StartsWith("<Control"));

                // Only the first matching control is used.
                if (lstNode.Count() > 0)
                {
                    string value = string.Empty;
                    GetGroupOrTab(lstNode.First(), ref value);
                    if (!string.IsNullOrEmpty(value))
                        return value;
                }
                // This fallback covers both a field with no control and a control with no labelled
                // group.
                return Globals.ThisDocument.IdentifiantContent;
            }
            catch (Exception)
            { return string.Empty; }


        }
        /// <summary>
        /// Climbs one parent per call: a Group with a Label sets value and stops. A Tab stops with
        /// value unchanged, and the root returns null. For example, Control in Column in Group
        /// Label="Details" in Tab gives "Details". An unlabelled Group is passed over.
        /// </summary>
        private static XNode GetGroupOrTab(XNode nx, ref string value)
        {
            if (nx.Parent != null)
            {

                if (nx.Parent.Name == "Group")
                {
                    if (nx.Parent.HasAttributes)
                    {
                        var lstAttribute = nx.Parent.Attributes().Where(search => search.Name == "Label");
                        if (lstAttribute.Count() > 0)
                        {
                            value = lstAttribute.First().Value;
                            return nx.Parent;
                        }
                    }
                }
                if (nx.Parent.Name == "Tab")
                    return nx.Parent;
                else
                    return GetGroupOrTab(nx.Parent,ref value); 
            }
            return null;
        }
    }
}
