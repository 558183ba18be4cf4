using System;
using System.Windows.Forms;

namespace TalraDex.VSSourceIndexing.Indexer
{
    /// <summary>
    /// Asks for the product, version and comment the symbol store records with the stored files.
    /// </summary>
    public partial class SymstoreDetailsDialog : Form
    {
        public SymstoreDetailsDialog()
        {
            InitializeComponent();
        }

        // Set by the caller before the dialog is shown, so the user starts from a default name.
        public string Product_Name
        {
            get { return txtProductName.Text; }
            set { txtProductName.Text = value; }
        }

        public string Version
        {
            get { return txtVersion.Text; }
        }

        public string Comment
        {
            get { return txtComment.Text; }
        }
    }
}
