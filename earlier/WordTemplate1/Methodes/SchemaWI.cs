using Microsoft.Office.Interop.Word;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;

namespace WordTemplate1.Methodes
{
    public class SchemaWI
    {
        /// <summary>
        /// Returns the Label of the nearest Group around the first Control element in the form
        /// layout whose markup names the field's reference name in quotes. Falls back to
        /// IdentifiantContent when none is found, and returns an empty string when the search
        /// throws.
        /// </summary>
        public static string GetCategorie(WorkItem w, Field f)
        {

            // Load runs outside the try, so a form layout that does not parse as XML throws to the
            // caller rather than returning an empty string.
            byte[] byteArray = Encoding.UTF8.GetBytes(w.DisplayForm);
            MemoryStream stream = new MemoryStream(byteArray);

            XDocument xml = XDocument.Load(stream);
            try{
            // Matching is by the quoted reference name in the node markup, so a reference name
            // that is a prefix of another does not match the other control.
            List<XNode> xx = xml.DescendantNodes().ToList().Where(x => x.ToString().Contains("\"" + f.ReferenceName + "\"") && x.ToString().StartsWith("<Control")).ToList();

            if (xx.Count > 0)
            {
                string value= string.Empty;
                GetGroupOrTab(xx.First(), ref value);

                if (!string.IsNullOrEmpty(value)) return value;
            }

            return Globals.ThisDocument.IdentifiantContent;
            }catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Walks up the parents of nx. Stops at the first Group with a Label, setting value, or at
        /// a Tab, leaving value unchanged. Returns null at the root.
        /// </summary>
        private static XNode GetGroupOrTab(XNode nx, ref string value)
        {
            if (nx.Parent != null)
            {
                if (nx.Parent.Name == "Group" && nx.Parent.HasAttributes
                     
                    && nx.Parent.Attributes().Where(u=>u.Name== "Label").Count()>0)
                { 
                    value = nx.Parent.Attributes().Where(u => u.Name == "Label").First().Value;
                    return nx.Parent;
                }

                if (nx.Parent.Name == "Tab") return nx.Parent;
                return GetGroupOrTab(nx.Parent, ref value);
            }

            return null;
        }


    }
}
