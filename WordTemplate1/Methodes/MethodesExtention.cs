/*
 * Extension methods that cache each work item type's workflow transitions, read from its exported
 * XML definition. They also link Word content controls to Element objects. The link works by
 * writing the element's Guid into the control's Tag and later finding it again in the task panel's
 * ListElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.Office.Interop.Word;
using System.Xml;
using WordTemplate1;
using WordTemplate1.Objets;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Office.Tools;
using System.Runtime.CompilerServices;
using Microsoft.TeamFoundation.Client;
namespace WordTemplate1.Methodes
{
    public static class MethodesExtention
    {
        // <summary>
        // Liste de toute les transition 
        // </summary>
        public static Dictionary<WorkItemType, List<Transition>> _allTransistions = new Dictionary<WorkItemType, List<Transition>>();

        /// <summary>
        /// One workflow transition, given as the state it comes from and the state it goes to, both
        /// taken from XML attributes.
        /// </summary>
        public class Transition
        {
            private string _to;

            public string To
            {
                get { return _to; }
                set { _to = value; }
            }

            private string _from;

            public string From
            {
                get { return _from; }
                set { _from = value; }
            }

        }

        /// <summary>
        /// Returns the cached list when there is one. Otherwise it exports the type definition,
        /// reads every child of the first TRANSITIONS element, and caches the result before
        /// returning it.
        /// </summary>
        public static List<Transition> GetTransistions(this Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItemType workItemType)
        {
            List<Transition> tmp;
            // On a cache miss, TryGetValue sets tmp to null, which leads to the XML export path.
            _allTransistions.TryGetValue(workItemType, out tmp);

            if (tmp != null)
                return tmp;

            XmlDocument doc = workItemType.Export(false);
            List<Transition> allTransition = new List<Transition>();
            // Récupération des transitions
            XmlNodeList TRANSITIONS = doc.GetElementsByTagName("TRANSITIONS");
            XmlNode trasitions = TRANSITIONS[0];
            // Each child node must carry both "from" and "to" attributes, or reading Value fails
            // on a null attribute.
            foreach (XmlNode node in trasitions)
            {
                allTransition.Add(new Transition()
                {
                    From = node.Attributes["from"].Value,
                    To = node.Attributes["to"].Value
                });
            }

            // The cache key is the WorkItemType instance, so the same type fetched again as
            // another object is exported and parsed again.
            _allTransistions.Add(workItemType, allTransition);
            return allTransition;
        }

        /// <summary>
        /// Stores the element's Guid as text so that GetElement can parse it back into a Guid.
        /// </summary>
        public static void AddElement(this ContentControl cc, Element element)
        {
            cc.Tag = element.Id.ToString();
        }

        /// <summary>
        /// Récuperer l'objet méthier par le control de contenu
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public static Element GetElement(this ContentControl cc)
        {
            // A null or empty Tag means the control was never linked, so null is returned without
            // a lookup.
            if (!String.IsNullOrEmpty(cc.Tag))
            {
                try
                {

                    // A Tag that is not in Guid format throws here, and the catch turns that into
                    // null.
                    Guid guid = new Guid(cc.Tag);
                    // Returns the first element whose Id matches, or null when none does.
                    return Globals.ThisDocument.taskPanel.ListElement.Where(search => search.Id == guid).FirstOrDefault();

                }
                catch (Exception)
                {

                    return null;
                }
            }
            else
                return null;
        }


    }
}
