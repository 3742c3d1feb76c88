namespace RemessaQUADAVIK
{
    partial class DacteInformation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DacteInformation));
            this.dgvModalDacte = new System.Windows.Forms.DataGridView();
            this.btnVincular = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.qtdDuplicate = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDesvincularALL = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnDesVincular = new System.Windows.Forms.Button();
            this.txbQtdDup = new System.Windows.Forms.TextBox();
            this.totFaceValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.msDacte = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.limparTabelaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarXMLNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.Button();
            this.colDataEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValorFace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNFe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNomeTransportadora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTelefoneTransportadora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCFOPs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModalDacte)).BeginInit();
            this.panel1.SuspendLayout();
            this.msDacte.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvModalDacte
            // 
            this.dgvModalDacte.AllowUserToAddRows = false;
            this.dgvModalDacte.AllowUserToDeleteRows = false;
            this.dgvModalDacte.AllowUserToResizeColumns = false;
            this.dgvModalDacte.AllowUserToResizeRows = false;
            this.dgvModalDacte.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvModalDacte.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvModalDacte.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModalDacte.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDataEmissao,
            this.colValorFace,
            this.colNFe,
            this.colNomeTransportadora,
            this.colTelefoneTransportadora,
            this.colCFOPs});
            this.dgvModalDacte.Location = new System.Drawing.Point(3, 32);
            this.dgvModalDacte.MultiSelect = false;
            this.dgvModalDacte.Name = "dgvModalDacte";
            this.dgvModalDacte.ReadOnly = true;
            this.dgvModalDacte.Size = new System.Drawing.Size(618, 337);
            this.dgvModalDacte.TabIndex = 0;
            this.dgvModalDacte.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvModalDacte_RowEnter);
            this.dgvModalDacte.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvModalDacte_RowsRemoved);
            // 
            // btnVincular
            // 
            this.btnVincular.Location = new System.Drawing.Point(205, 46);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(75, 23);
            this.btnVincular.TabIndex = 1;
            this.btnVincular.Text = "Vincular";
            this.btnVincular.UseVisualStyleBackColor = true;
            this.btnVincular.Click += new System.EventHandler(this.btnVincular_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(538, 45);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // qtdDuplicate
            // 
            this.qtdDuplicate.AutoSize = true;
            this.qtdDuplicate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qtdDuplicate.Location = new System.Drawing.Point(197, 20);
            this.qtdDuplicate.Name = "qtdDuplicate";
            this.qtdDuplicate.Size = new System.Drawing.Size(95, 13);
            this.qtdDuplicate.TabIndex = 4;
            this.qtdDuplicate.Text = "Qtd Duplicatas:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDesvincularALL);
            this.panel1.Controls.Add(this.btnSalvar);
            this.panel1.Controls.Add(this.btnDesVincular);
            this.panel1.Controls.Add(this.txbQtdDup);
            this.panel1.Controls.Add(this.totFaceValue);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblLine);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.qtdDuplicate);
            this.panel1.Controls.Add(this.btnVincular);
            this.panel1.Location = new System.Drawing.Point(0, 369);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(621, 77);
            this.panel1.TabIndex = 5;
            // 
            // btnDesvincularALL
            // 
            this.btnDesvincularALL.Location = new System.Drawing.Point(90, 45);
            this.btnDesvincularALL.Name = "btnDesvincularALL";
            this.btnDesvincularALL.Size = new System.Drawing.Size(109, 23);
            this.btnDesvincularALL.TabIndex = 24;
            this.btnDesvincularALL.Text = "Desvincular Tudo";
            this.btnDesvincularALL.UseVisualStyleBackColor = true;
            this.btnDesvincularALL.Click += new System.EventHandler(this.btnDesvincularALL_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(284, 45);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 23);
            this.btnSalvar.TabIndex = 23;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnDesVincular
            // 
            this.btnDesVincular.Location = new System.Drawing.Point(8, 45);
            this.btnDesVincular.Name = "btnDesVincular";
            this.btnDesVincular.Size = new System.Drawing.Size(75, 23);
            this.btnDesVincular.TabIndex = 22;
            this.btnDesVincular.Text = "Desvincular";
            this.btnDesVincular.UseVisualStyleBackColor = true;
            this.btnDesVincular.Click += new System.EventHandler(this.btnDesVincular_Click);
            // 
            // txbQtdDup
            // 
            this.txbQtdDup.Location = new System.Drawing.Point(298, 17);
            this.txbQtdDup.MaxLength = 5;
            this.txbQtdDup.Name = "txbQtdDup";
            this.txbQtdDup.Size = new System.Drawing.Size(81, 20);
            this.txbQtdDup.TabIndex = 21;
            this.txbQtdDup.Text = "1";
            this.txbQtdDup.TextChanged += new System.EventHandler(this.txbQtdDup_TextChanged);
            // 
            // totFaceValue
            // 
            this.totFaceValue.AutoSize = true;
            this.totFaceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.totFaceValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.totFaceValue.Location = new System.Drawing.Point(87, 17);
            this.totFaceValue.Name = "totFaceValue";
            this.totFaceValue.Size = new System.Drawing.Size(50, 15);
            this.totFaceValue.TabIndex = 20;
            this.totFaceValue.Text = "R$ 0,00";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(3, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "Total Face:";
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLine.Location = new System.Drawing.Point(3, 2);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(78, 13);
            this.lblLine.TabIndex = 5;
            this.lblLine.Text = "Linha 0 de 0";
            // 
            // msDacte
            // 
            this.msDacte.BackColor = System.Drawing.SystemColors.Control;
            this.msDacte.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.msDacte.Location = new System.Drawing.Point(0, 0);
            this.msDacte.Name = "msDacte";
            this.msDacte.Size = new System.Drawing.Size(625, 24);
            this.msDacte.TabIndex = 9;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.limparTabelaToolStripMenuItem,
            this.importarXMLNFeToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.menuToolStripMenuItem.Text = "Opções";
            // 
            // limparTabelaToolStripMenuItem
            // 
            this.limparTabelaToolStripMenuItem.Name = "limparTabelaToolStripMenuItem";
            this.limparTabelaToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.limparTabelaToolStripMenuItem.Text = "Limpar Tabela (F5)";
            this.limparTabelaToolStripMenuItem.Click += new System.EventHandler(this.limparTabelaToolStripMenuItem_Click);
            // 
            // importarXMLNFeToolStripMenuItem
            // 
            this.importarXMLNFeToolStripMenuItem.Name = "importarXMLNFeToolStripMenuItem";
            this.importarXMLNFeToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.importarXMLNFeToolStripMenuItem.Text = "Importar Dacte (F10)";
            this.importarXMLNFeToolStripMenuItem.Click += new System.EventHandler(this.importarXMLNFeToolStripMenuItem_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(493, 5);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(128, 23);
            this.btnImport.TabIndex = 10;
            this.btnImport.Text = "Importar XML DACTE";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // colDataEmissao
            // 
            this.colDataEmissao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDataEmissao.HeaderText = "Dta. Emissão  (DD/MM/AAAA)";
            this.colDataEmissao.MaxInputLength = 18;
            this.colDataEmissao.Name = "colDataEmissao";
            this.colDataEmissao.ReadOnly = true;
            this.colDataEmissao.Width = 150;
            // 
            // colValorFace
            // 
            this.colValorFace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colValorFace.HeaderText = "Vlr. Face ";
            this.colValorFace.MaxInputLength = 18;
            this.colValorFace.Name = "colValorFace";
            this.colValorFace.ReadOnly = true;
            this.colValorFace.Width = 125;
            // 
            // colNFe
            // 
            this.colNFe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colNFe.HeaderText = "NFe";
            this.colNFe.MaxInputLength = 44;
            this.colNFe.Name = "colNFe";
            this.colNFe.ReadOnly = true;
            this.colNFe.Width = 300;
            // 
            // colNomeTransportadora
            // 
            this.colNomeTransportadora.HeaderText = "Nome Transp";
            this.colNomeTransportadora.Name = "colNomeTransportadora";
            this.colNomeTransportadora.ReadOnly = true;
            this.colNomeTransportadora.Visible = false;
            this.colNomeTransportadora.Width = 88;
            // 
            // colTelefoneTransportadora
            // 
            this.colTelefoneTransportadora.HeaderText = "Telefone Transp";
            this.colTelefoneTransportadora.Name = "colTelefoneTransportadora";
            this.colTelefoneTransportadora.ReadOnly = true;
            this.colTelefoneTransportadora.Visible = false;
            this.colTelefoneTransportadora.Width = 101;
            // 
            // colCFOPs
            // 
            this.colCFOPs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colCFOPs.HeaderText = "CFOPs";
            this.colCFOPs.Name = "colCFOPs";
            this.colCFOPs.ReadOnly = true;
            // 
            // DacteInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 451);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.msDacte);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvModalDacte);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.msDacte;
            this.Name = "DacteInformation";
            this.Text = "Importação DACTE";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DacteInformation_FormClosed);
            this.Load += new System.EventHandler(this.DacteInformation_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DacteInformation_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModalDacte)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.msDacte.ResumeLayout(false);
            this.msDacte.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvModalDacte;
        private System.Windows.Forms.Button btnVincular;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Label qtdDuplicate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbQtdDup;
        private System.Windows.Forms.Label totFaceValue;
        private System.Windows.Forms.MenuStrip msDacte;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limparTabelaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarXMLNFeToolStripMenuItem;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnDesVincular;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnDesvincularALL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValorFace;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNFe;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNomeTransportadora;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTelefoneTransportadora;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCFOPs;
    }
}
