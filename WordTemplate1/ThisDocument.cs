using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using WordTemplate1.Methodes;
using WordTemplate1.Objets;

namespace WordTemplate1
{
    public partial class ThisDocument
    {
        internal UCPanel taskPanel;
        internal UCInformation taskInformation;

        // Prefix of the titles of the content controls linked to a work item field
        // ("IdentifiantContent|id|referenceName").
        internal string IdentifiantContent = "TFSContent";

        // Category of the Quick Parts made and listed by the ribbon's templates.
        internal string CATEGORIE1 = "TFSModele";

        private void ThisDocument_Startup(object sender, System.EventArgs e)
        {
            taskPanel = new UCPanel();
            taskInformation = new UCInformation();
            this.ActionsPane.Controls.Add(taskPanel);
            this.ActionsPane.Controls.Add(taskInformation);

            this.ContentControlOnExit += new Word.DocumentEvents2_ContentControlOnExitEventHandler(ThisDocument_ContentControlOnExit);
            this.ContentControlBeforeDelete += new Word.DocumentEvents2_ContentControlBeforeDeleteEventHandler(ThisDocument_ContentControlBeforeDelete);
        }

        // Leaving an edited control marks its field changed when the text differs from the server.
        private void ThisDocument_ContentControlOnExit(Word.ContentControl ContentControl, ref bool Cancel)
        {
            EField field = ContentControl.GetElement() as EField;
            if (field != null)
                field.Modify(ContentControl);
        }

        // A deleted control is no longer tracked by its element.
        private void ThisDocument_ContentControlBeforeDelete(Word.ContentControl OldContentControl, bool InUndoRedo)
        {
            Element element = OldContentControl.GetElement();
            if (element != null)
                element.DeleteDocument(OldContentControl);
        }

        /// <summary>
        /// Value of a custom document property, or null when the document has none of that name.
        /// </summary>
        internal string ReadDocumentProperty(string propertyName)
        {
            DocumentProperties properties = (DocumentProperties)this.CustomDocumentProperties;
            foreach (DocumentProperty property in properties)
            {
                if (property.Name == propertyName)
                    return property.Value == null ? null : property.Value.ToString();
            }
            return null;
        }

        /// <summary>
        /// Adds a custom document property; when it exists already, replace says whether it takes
        /// the new value.
        /// </summary>
        internal void AddProperties(string propertyName, string value, bool replace)
        {
            DocumentProperties properties = (DocumentProperties)this.CustomDocumentProperties;
            DocumentProperty existing = properties.Cast<DocumentProperty>().FirstOrDefault(p => p.Name == propertyName);
            if (existing == null)
                properties.Add(propertyName, false, MsoDocProperties.msoPropertyTypeString, value);
            else if (replace)
                existing.Value = value;
        }

        /// <summary>
        /// Inserts a picture content control holding the image read from the URI.
        /// </summary>
        internal void AddImage(string uri)
        {
            using (WebClient client = new WebClient())
            {
                MemoryStream stream = new MemoryStream(client.DownloadData(uri));
                Microsoft.Office.Tools.Word.PictureContentControl picture = this.Controls.AddPictureContentControl(this.Application.Selection.Range, "Picture" + Guid.NewGuid().ToString("N"));
                picture.Image = Image.FromStream(stream);
            }
        }

        #region VSTO Designer generated code

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisDocument_Startup);
        }

        #endregion
    }
}
