using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImportacaoDeNotas
{
    /// <summary>
    /// Message box shown modelessly by Validacoes.showCustomMessage: the message in a read-only text
    /// box and one button for each ButtonOptions flag.
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        private readonly string _message;

        /// <summary>
        /// Raised by the OK button, with the box as sender; the caller decides what OK does.
        /// </summary>
        public event EventHandler OkClick;

        public CustomMessageBox(string message)
            : this(message, String.Empty)
        {
        }

        public CustomMessageBox(string message, string title)
            : this(message, title, ButtonOptions.Ok)
        {
        }

        public CustomMessageBox(string message, string title, ButtonOptions buttonOptions)
        {
            this.InitializeComponent();
            this._message = message;
            this.Text = title;
            this.txbMessage.Lines = message.Replace("\r\n", "\n").Split('\n');
            this.btnOk.Visible = (buttonOptions & ButtonOptions.Ok) == ButtonOptions.Ok;
            this.btnCancel.Visible = (buttonOptions & ButtonOptions.Cancel) == ButtonOptions.Cancel;
            this.btnCopy.Visible = (buttonOptions & ButtonOptions.Copy) == ButtonOptions.Copy;
        }

        public CustomMessageBox(string message, string title, ButtonOptions buttonOptions, int width, int height)
            : this(message, title, buttonOptions)
        {
            this.Size = new Size(width, height);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.OkClick != null)
            {
                this.OkClick(this, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this._message);
        }
    }
}
