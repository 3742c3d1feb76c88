namespace RemessaQUADAVIKUpdate
{
    partial class ConnectionMessageBoxForm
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnConfigureProxy = new System.Windows.Forms.Button();
            this.btnTryAgain = new System.Windows.Forms.Button();
            this.btnOpenApp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(396, 40);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Não foi possível conectar ao servidor de atualização.\r\nVerifique a conexão com a internet ou as configurações de proxy.";
            // 
            // btnConfigureProxy
            // 
            this.btnConfigureProxy.Location = new System.Drawing.Point(12, 64);
            this.btnConfigureProxy.Name = "btnConfigureProxy";
            this.btnConfigureProxy.Size = new System.Drawing.Size(125, 23);
            this.btnConfigureProxy.TabIndex = 1;
            this.btnConfigureProxy.Text = "Configurar Proxy";
            this.btnConfigureProxy.UseVisualStyleBackColor = true;
            this.btnConfigureProxy.Click += new System.EventHandler(this.btnConfigureProxy_Click);
            // 
            // btnTryAgain
            // 
            this.btnTryAgain.Location = new System.Drawing.Point(148, 64);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.Size = new System.Drawing.Size(125, 23);
            this.btnTryAgain.TabIndex = 2;
            this.btnTryAgain.Text = "Tentar Novamente";
            this.btnTryAgain.UseVisualStyleBackColor = true;
            this.btnTryAgain.Click += new System.EventHandler(this.btnTryAgain_Click);
            // 
            // btnOpenApp
            // 
            this.btnOpenApp.Location = new System.Drawing.Point(284, 64);
            this.btnOpenApp.Name = "btnOpenApp";
            this.btnOpenApp.Size = new System.Drawing.Size(125, 23);
            this.btnOpenApp.TabIndex = 3;
            this.btnOpenApp.Text = "Abrir Remessa Q'Prof";
            this.btnOpenApp.UseVisualStyleBackColor = true;
            this.btnOpenApp.Click += new System.EventHandler(this.btnOpenApp_Click);
            // 
            // ConnectionMessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 99);
            this.Controls.Add(this.btnOpenApp);
            this.Controls.Add(this.btnTryAgain);
            this.Controls.Add(this.btnConfigureProxy);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionMessageBoxForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remessa QUADAVIK";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnConfigureProxy;
        private System.Windows.Forms.Button btnTryAgain;
        private System.Windows.Forms.Button btnOpenApp;
    }
}
