/*
 * Records which of the three buttons the user pressed in the connection-failure dialog, then
 * closes the dialog. Every click handler goes through SelectOption, which sets SelectedOption
 * before closing. A caller reading it after the dialog closes therefore sees the choice, or None
 * if the window was closed another way.
 */
using System;
using System.Windows.Forms;

namespace RemessaQUADAVIKUpdate
{
    public partial class ConnectionMessageBoxForm : Form
    {
        public ConnectionMessageBoxResult SelectedOption { get; private set; }

        public ConnectionMessageBoxForm()
        {
            this.InitializeComponent();
            this.SelectedOption = ConnectionMessageBoxResult.None;
        }

        private void SelectOption(ConnectionMessageBoxResult option)
        {
            this.SelectedOption = option;
            this.Close();
        }

        private void btnConfigureProxy_Click(object sender, EventArgs e)
        {
            this.SelectOption(ConnectionMessageBoxResult.ConfigureProxy);
        }

        private void btnTryAgain_Click(object sender, EventArgs e)
        {
            this.SelectOption(ConnectionMessageBoxResult.TryAgain);
        }

        private void btnOpenApp_Click(object sender, EventArgs e)
        {
            this.SelectOption(ConnectionMessageBoxResult.OpenApp);
        }
    }
}
