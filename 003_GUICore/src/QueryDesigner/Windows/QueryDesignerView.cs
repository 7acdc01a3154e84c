/*
 * Hosts the query diagram above a text box and toolbar and exposes them through IQueryDesignerView
 * to a QueryDesignerViewPresenter created with this view. The view holds no query logic. Toolbar
 * clicks, toggling the sync button and edits to the text box become parameterless events. The
 * presenter writes back through Query, DesigningQuery, the icon setters and MessageBox. Opening a
 * diagram is the one action that first gathers input, a file path chosen in a dialog.
 */
using System;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using System.Drawing;
using System.IO;


namespace GUI.Core.QueryDesigner.Windows
{
    public partial class QueryDesignerView : DocumentViewBase, IQueryDesignerView
    {
        public QueryDesignerView()
        {
            InitializeComponent();
            // Created after InitializeComponent so the controls already exist when the presenter
            // receives this view.
            Presenter = new QueryDesignerViewPresenter(this);
        }

        #region IQueryDesignerView Members

        public string Query
        {
            get { return queryTextBox.Text; }
            // Setting a different text raises TextChanged, so code that assigns Query also
            // triggers QueryChanged.
            set { queryTextBox.Text = value; }
        }


        public bool DesigningQuery
        {
            get { return writeQueryToolStripButton.Checked; }
            // Assigning a different value raises CheckedChanged and with it WriteQuery, just as a
            // click would.
            set { writeQueryToolStripButton.Checked = value; }
        }

        public QDGraphControl GraphControl
        {
            get { return qdGraphControl; }
        }

        public event System.Action StartQuery;
        public event System.Action WriteQuery;
        public event System.Action QueryChanged;
        public event System.Action SaveDiagram;
        public event System.Action SaveAsDiagram;

        public event System.Action<string> OpenDiagram;
       

        #endregion

        #region events traces
        private void executeQueryToolStripButton_Click(object sender, EventArgs e)
        {
            if (StartQuery != null)
            {
                StartQuery();
            }
        }

        private void saveDiagramToolStripButton_Click(object sender, EventArgs e)
        {
            if (SaveDiagram != null)
            {
                SaveDiagram();
            }
        }
        private void openDiagramToolStripButton_Click(object sender, EventArgs e)
        {
            // Without a subscriber the dialog is never shown.
            if (OpenDiagram != null)
            {

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.AddExtension = true;
                dlg.CheckPathExists = true;
                dlg.DefaultExt = "qdd";
                dlg.Filter = @"Запрос к базе КИАСУО (*.qdd)|*.qdd|Все файлы (*.*)|*.*";
                dlg.FilterIndex = 0;
                dlg.Multiselect = false;
                // ExecutablePath ends with the program's file name, so the first .. steps back to
                // its folder and the second to that folder's parent, where diagrams is looked up.
                dlg.InitialDirectory = Path.Combine(Application.ExecutablePath, @"..\..\diagrams");
                dlg.Title = "Выберите запрос для загрузки";
                
                // Only OK passes the chosen path on; cancelling raises nothing.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    OpenDiagram(dlg.FileName);
                }
            }
        }

      
        private void writeQueryToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            if (WriteQuery != null)
            {
                WriteQuery();
            }
        }

        private void queryTextBox_TextChanged(object sender, EventArgs e)
        {
            if (QueryChanged != null)
            {
                QueryChanged();
            }
        }
        #endregion

        private void saveAsDiagramToolStripButton_Click(object sender, EventArgs e)
        {
            if (SaveAsDiagram != null)
            {
                SaveAsDiagram();
            }
        }


        #region IQueryDesignerView Members





        public System.Windows.Forms.DialogResult MessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
          // Every message uses the same fixed caption; the return value is the button the user
          // chose.
          return  System.Windows.Forms.MessageBox.Show(message, "КИАСУО", buttons, icon, defaultButton);
        }

        #endregion

        #region IQueryDesignerView Members


        /// <summary>
        /// Write-only: replaces the image set in InitializeComponent for the sync toggle; the other
        /// icon setters do the same for their buttons.
        /// </summary>
        public Bitmap WriteQueryIcon
        {
            set { writeQueryToolStripButton.Image = value; }
        }

        public Bitmap ExecuteQueryIcon
        {
            set { executeQueryToolStripButton.Image = value; }
        }

        public Bitmap OpenDiagramIcon
        {
            set { openDiagramToolStripButton.Image = value; }
        }

        public Bitmap SaveDiagramIcon
        {
            set { saveDiagramToolStripButton.Image = value; }
        }

        public Bitmap SaveAsDiagramIcon
        {
            set { saveAsDiagramToolStripButton.Image = value; }
        }

        #endregion
    }
}
