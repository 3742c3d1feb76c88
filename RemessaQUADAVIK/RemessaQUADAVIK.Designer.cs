namespace RemessaQUADAVIK
{
    partial class RemessaQUADAVIK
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemessaQUADAVIK));
            this.logoPB = new System.Windows.Forms.PictureBox();
            this.dgvLista = new System.Windows.Forms.DataGridView();
            this.btnGerarRemessa = new System.Windows.Forms.Button();
            this.colDocumento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataVencimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesconto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCPFCNPJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndereco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComplemento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBairro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCEP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTelefone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCelular = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChaveCTe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTransportadora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFoneTransp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDacte = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.logoPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLista)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPB
            // 
            this.logoPB.Image = global::RemessaQUADAVIK.Properties.Resources.logo_zenritia;
            this.logoPB.Location = new System.Drawing.Point(12, 12);
            this.logoPB.Name = "logoPB";
            this.logoPB.Size = new System.Drawing.Size(124, 38);
            this.logoPB.TabIndex = 0;
            this.logoPB.TabStop = false;
            // 
            // dgvLista
            // 
            this.dgvLista.AllowUserToDeleteRows = false;
            this.dgvLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLista.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLista.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDocumento,
            this.colDataEmissao,
            this.colDataVencimento,
            this.colValor,
            this.colDesconto,
            this.colCPFCNPJ,
            this.colNome,
            this.colEndereco,
            this.colNumero,
            this.colComplemento,
            this.colBairro,
            this.colCidade,
            this.colUF,
            this.colCEP,
            this.colTelefone,
            this.colCelular,
            this.colEmail,
            this.colChaveCTe,
            this.colTransportadora,
            this.colFoneTransp,
            this.colDacte});
            this.dgvLista.Location = new System.Drawing.Point(12, 60);
            this.dgvLista.Name = "dgvLista";
            this.dgvLista.Size = new System.Drawing.Size(960, 450);
            this.dgvLista.TabIndex = 1;
            this.dgvLista.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLista_CellContentClick);
            this.dgvLista.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvLista_CellFormatting);
            this.dgvLista.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLista_CellEndEdit);
            // 
            // colDocumento
            // 
            this.colDocumento.HeaderText = "Nº Documento";
            this.colDocumento.MaxInputLength = 10;
            this.colDocumento.Name = "colDocumento";
            // 
            // colDataEmissao
            // 
            this.colDataEmissao.HeaderText = "Dt. Emissão";
            this.colDataEmissao.Name = "colDataEmissao";
            // 
            // colDataVencimento
            // 
            this.colDataVencimento.HeaderText = "Dt. Vencimento";
            this.colDataVencimento.Name = "colDataVencimento";
            // 
            // colValor
            // 
            this.colValor.HeaderText = "Valor";
            this.colValor.Name = "colValor";
            // 
            // colDesconto
            // 
            this.colDesconto.HeaderText = "Desconto";
            this.colDesconto.Name = "colDesconto";
            // 
            // colCPFCNPJ
            // 
            this.colCPFCNPJ.HeaderText = "CPF/CNPJ Sacado";
            this.colCPFCNPJ.Name = "colCPFCNPJ";
            // 
            // colNome
            // 
            this.colNome.HeaderText = "Nome Sacado";
            this.colNome.MaxInputLength = 40;
            this.colNome.Name = "colNome";
            // 
            // colEndereco
            // 
            this.colEndereco.HeaderText = "Endereço";
            this.colEndereco.MaxInputLength = 40;
            this.colEndereco.Name = "colEndereco";
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = "Número";
            this.colNumero.MaxInputLength = 10;
            this.colNumero.Name = "colNumero";
            // 
            // colComplemento
            // 
            this.colComplemento.HeaderText = "Complemento";
            this.colComplemento.MaxInputLength = 30;
            this.colComplemento.Name = "colComplemento";
            // 
            // colBairro
            // 
            this.colBairro.HeaderText = "Bairro";
            this.colBairro.MaxInputLength = 60;
            this.colBairro.Name = "colBairro";
            // 
            // colCidade
            // 
            this.colCidade.HeaderText = "Cidade";
            this.colCidade.MaxInputLength = 40;
            this.colCidade.Name = "colCidade";
            // 
            // colUF
            // 
            this.colUF.HeaderText = "UF";
            this.colUF.MaxInputLength = 2;
            this.colUF.Name = "colUF";
            // 
            // colCEP
            // 
            this.colCEP.HeaderText = "CEP";
            this.colCEP.Name = "colCEP";
            // 
            // colTelefone
            // 
            this.colTelefone.HeaderText = "Telefone";
            this.colTelefone.Name = "colTelefone";
            // 
            // colCelular
            // 
            this.colCelular.HeaderText = "Celular";
            this.colCelular.Name = "colCelular";
            // 
            // colEmail
            // 
            this.colEmail.HeaderText = "E-mail";
            this.colEmail.Name = "colEmail";
            // 
            // colChaveCTe
            // 
            this.colChaveCTe.HeaderText = "Chave CT-e";
            this.colChaveCTe.Name = "colChaveCTe";
            this.colChaveCTe.ReadOnly = true;
            // 
            // colTransportadora
            // 
            this.colTransportadora.HeaderText = "Transportadora";
            this.colTransportadora.Name = "colTransportadora";
            this.colTransportadora.ReadOnly = true;
            // 
            // colFoneTransp
            // 
            this.colFoneTransp.HeaderText = "Fone Transp.";
            this.colFoneTransp.Name = "colFoneTransp";
            this.colFoneTransp.ReadOnly = true;
            // 
            // colDacte
            // 
            this.colDacte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colDacte.HeaderText = "DACTE";
            this.colDacte.Name = "colDacte";
            // 
            // btnGerarRemessa
            // 
            this.btnGerarRemessa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGerarRemessa.Location = new System.Drawing.Point(852, 521);
            this.btnGerarRemessa.Name = "btnGerarRemessa";
            this.btnGerarRemessa.Size = new System.Drawing.Size(120, 28);
            this.btnGerarRemessa.TabIndex = 2;
            this.btnGerarRemessa.Text = "Gerar Remessa";
            this.btnGerarRemessa.UseVisualStyleBackColor = true;
            this.btnGerarRemessa.Click += new System.EventHandler(this.btnGerarRemessa_Click);
            // 
            // RemessaQUADAVIK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.btnGerarRemessa);
            this.Controls.Add(this.dgvLista);
            this.Controls.Add(this.logoPB);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RemessaQUADAVIK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remessa QUADAVIK";
            this.Load += new System.EventHandler(this.RemessaQUADAVIK_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logoPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLista)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox logoPB;
        public System.Windows.Forms.DataGridView dgvLista;
        private System.Windows.Forms.Button btnGerarRemessa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocumento;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataVencimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesconto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCPFCNPJ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNome;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndereco;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComplemento;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBairro;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUF;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCEP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTelefone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCelular;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChaveCTe;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTransportadora;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFoneTransp;
        private System.Windows.Forms.DataGridViewButtonColumn colDacte;
    }
}
