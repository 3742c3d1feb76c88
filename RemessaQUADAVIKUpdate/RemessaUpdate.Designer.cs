namespace RemessaQUADAVIKUpdate
{
    partial class RemessaUpdate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemessaUpdate));
            this.logoPB = new System.Windows.Forms.PictureBox();
            this.loadingPB = new System.Windows.Forms.PictureBox();
            this.proxyGB = new System.Windows.Forms.GroupBox();
            this.cbUseProxyServer = new System.Windows.Forms.CheckBox();
            this.lblError = new System.Windows.Forms.Label();
            this.saveBtn = new System.Windows.Forms.Button();
            this.txbPassword = new System.Windows.Forms.TextBox();
            this.txbUser = new System.Windows.Forms.TextBox();
            this.txbPort = new System.Windows.Forms.TextBox();
            this.txbAddress = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.logoPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingPB)).BeginInit();
            this.proxyGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // logoPB
            // 
            this.logoPB.Image = ((System.Drawing.Image)(resources.GetObject("logoPB.Image")));
            this.logoPB.Location = new System.Drawing.Point(82, 12);
            this.logoPB.Name = "logoPB";
            this.logoPB.Size = new System.Drawing.Size(124, 38);
            this.logoPB.TabIndex = 0;
            this.logoPB.TabStop = false;
            // 
            // loadingPB
            // 
            this.loadingPB.Image = ((System.Drawing.Image)(resources.GetObject("loadingPB.Image")));
            this.loadingPB.Location = new System.Drawing.Point(122, 117);
            this.loadingPB.Name = "loadingPB";
            this.loadingPB.Size = new System.Drawing.Size(43, 27);
            this.loadingPB.TabIndex = 1;
            this.loadingPB.TabStop = false;
            // 
            // proxyGB
            // 
            this.proxyGB.Controls.Add(this.cbUseProxyServer);
            this.proxyGB.Controls.Add(this.lblError);
            this.proxyGB.Controls.Add(this.saveBtn);
            this.proxyGB.Controls.Add(this.txbPassword);
            this.proxyGB.Controls.Add(this.txbUser);
            this.proxyGB.Controls.Add(this.txbPort);
            this.proxyGB.Controls.Add(this.txbAddress);
            this.proxyGB.Controls.Add(this.lblPassword);
            this.proxyGB.Controls.Add(this.lblUser);
            this.proxyGB.Controls.Add(this.lblProxyPort);
            this.proxyGB.Controls.Add(this.lblProxyAddress);
            this.proxyGB.Location = new System.Drawing.Point(12, 56);
            this.proxyGB.Name = "proxyGB";
            this.proxyGB.Size = new System.Drawing.Size(260, 168);
            this.proxyGB.TabIndex = 2;
            this.proxyGB.TabStop = false;
            this.proxyGB.Text = "Servidor de Proxy";
            this.proxyGB.Visible = false;
            // 
            // cbUseProxyServer
            // 
            this.cbUseProxyServer.AutoSize = true;
            this.cbUseProxyServer.Location = new System.Drawing.Point(9, 20);
            this.cbUseProxyServer.Name = "cbUseProxyServer";
            this.cbUseProxyServer.Size = new System.Drawing.Size(148, 17);
            this.cbUseProxyServer.TabIndex = 13;
            this.cbUseProxyServer.Text = "Usar um servidor de proxy";
            this.cbUseProxyServer.UseVisualStyleBackColor = true;
            this.cbUseProxyServer.CheckedChanged += new System.EventHandler(this.cbUseProxyServer_CheckedChanged);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Black;
            this.lblError.Location = new System.Drawing.Point(6, 145);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(111, 13);
            this.lblError.TabIndex = 12;
            this.lblError.Text = "Campos Obrigatórios *";
            this.lblError.Visible = false;
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(195, 140);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(59, 23);
            this.saveBtn.TabIndex = 11;
            this.saveBtn.Text = "OK";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // txbPassword
            // 
            this.txbPassword.Enabled = false;
            this.txbPassword.Location = new System.Drawing.Point(75, 113);
            this.txbPassword.Name = "txbPassword";
            this.txbPassword.Size = new System.Drawing.Size(179, 20);
            this.txbPassword.TabIndex = 10;
            this.txbPassword.UseSystemPasswordChar = true;
            // 
            // txbUser
            // 
            this.txbUser.Enabled = false;
            this.txbUser.Location = new System.Drawing.Point(75, 88);
            this.txbUser.Name = "txbUser";
            this.txbUser.Size = new System.Drawing.Size(179, 20);
            this.txbUser.TabIndex = 9;
            // 
            // txbPort
            // 
            this.txbPort.Enabled = false;
            this.txbPort.Location = new System.Drawing.Point(75, 64);
            this.txbPort.Name = "txbPort";
            this.txbPort.Size = new System.Drawing.Size(179, 20);
            this.txbPort.TabIndex = 8;
            this.txbPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbPort_KeyPress);
            // 
            // txbAddress
            // 
            this.txbAddress.Enabled = false;
            this.txbAddress.Location = new System.Drawing.Point(75, 40);
            this.txbAddress.Name = "txbAddress";
            this.txbAddress.Size = new System.Drawing.Size(179, 20);
            this.txbAddress.TabIndex = 7;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(6, 116);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(41, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Senha:";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(6, 91);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(46, 13);
            this.lblUser.TabIndex = 5;
            this.lblUser.Text = "Usuário:";
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(6, 67);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(35, 13);
            this.lblProxyPort.TabIndex = 4;
            this.lblProxyPort.Text = "Porta:";
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.Location = new System.Drawing.Point(6, 43);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(56, 13);
            this.lblProxyAddress.TabIndex = 3;
            this.lblProxyAddress.Text = "Endereço:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.ForestGreen;
            this.label2.Location = new System.Drawing.Point(139, 227);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Desenvolvido por Lanlenix";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // RemessaUpdate
            // 
            this.ClientSize = new System.Drawing.Size(284, 245);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.proxyGB);
            this.Controls.Add(this.loadingPB);
            this.Controls.Add(this.logoPB);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RemessaUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remessa QUADAVIK";
            this.Shown += new System.EventHandler(this.RemessaUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logoPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingPB)).EndInit();
            this.proxyGB.ResumeLayout(false);
            this.proxyGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox loadingGif;
        private System.Windows.Forms.Panel proxyPanel;
        private System.Windows.Forms.Label developedBy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox logoPB;
        private System.Windows.Forms.PictureBox loadingPB;
        private System.Windows.Forms.GroupBox proxyGB;
        private System.Windows.Forms.Label lblProxyAddress;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.TextBox txbPassword;
        private System.Windows.Forms.TextBox txbUser;
        private System.Windows.Forms.TextBox txbPort;
        private System.Windows.Forms.TextBox txbAddress;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.CheckBox cbUseProxyServer;
    }
}
