/*
 * Records one change to a work item field with a creation timestamp. ToString builds a French
 * message whose wording depends on ChangeInTFS, that is, whether the server changed the item or
 * the property was edited locally.
 */
using System;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace WordTemplate1.Objets
{
    public class WI
    {
        public WorkItem Work { set; get; }
        public Field Champ { set; get; }
        public string NewValue { set; get; }
        public bool ChangeInTFS { set; get; }

        public DateTime Change { set; get; }


        public WI()
        {
            Change = DateTime.Now;
        }

        public override string ToString()
        {
            if (ChangeInTFS)
            {
                return "L'élément ID : " + Work.Id.ToString() + " a été modifiée sur le server,propriété (" + Champ.Name + ")";
            }
            else
            {

                return "La propriété (" + Champ.Name + ") de l'élément ID : " + Work.Id.ToString() + " a été modifiée";
            }
        }
    }
}
