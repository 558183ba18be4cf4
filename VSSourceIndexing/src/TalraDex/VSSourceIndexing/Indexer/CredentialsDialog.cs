using System;
using System.Windows.Forms;

namespace TalraDex.VSSourceIndexing.Indexer
{
    /// <summary>
    /// Asks for the version control user and password when the settings hold none.
    /// </summary>
    public partial class CredentialsDialog : Form
    {
        public CredentialsDialog()
        {
            InitializeComponent();
        }

        public string Username
        {
            get { return txtUsername.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }
    }
}
