using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RemessaQUADAVIK
{
    public partial class RemessaQUADAVIK : Validacoes
    {
        private const string SACADOS_FILE_NAME = "Sacados.xml";

        /// <summary>
        /// Cleared by ValidacaoTipo and ValidacaoCustomizada when a cell fails.
        /// </summary>
        public static bool IsValid = true;
        /// <summary>
        /// Title row and the code of its DACTE list.
        /// </summary>
        public static Dictionary<int, int?> TitulosDactes = new Dictionary<int, int?>();
        /// <summary>
        /// Code of a DACTE list and its DACTEs.
        /// </summary>
        public static Dictionary<int?, List<DACTE>> ListaDacte = new Dictionary<int?, List<DACTE>>();
        /// <summary>
        /// Row whose DACTE button was clicked last.
        /// </summary>
        public int indice;
        /// <summary>
        /// One rule for each column of dgvLista, in the same order.
        /// </summary>
        private List<Validacao> validacoes;

        public RemessaQUADAVIK()
        {
            this.InitializeComponent();

            this.validacoes = new List<Validacao>
            {
                new ValidacaoTipo(this.colDocumento, typeof(string), true, 10) { DataType = typeof(string) },
                new ValidacaoCustomizada(this.colDataEmissao, this.ValidaData, true) { DataType = typeof(DateTime) },
                new ValidacaoCustomizada(this.colDataVencimento, this.ValidaData, true) { DataType = typeof(DateTime) },
                new ValidacaoTipo(this.colValor, typeof(double), true) { DataType = typeof(Double) },
                new ValidacaoTipo(this.colDesconto, typeof(double), false) { DataType = typeof(Double) },
                new ValidacaoCustomizada(this.colCPFCNPJ, this.ValidaCPFCNPJ, true) { DataType = typeof(CPFCNPJType) },
                new ValidacaoTipo(this.colNome, typeof(string), true, 40) { DataType = typeof(string) },
                new ValidacaoTipo(this.colEndereco, typeof(string), true, 40) { DataType = typeof(string) },
                new ValidacaoTipo(this.colNumero, typeof(string), false, 10) { DataType = typeof(string) },
                new ValidacaoTipo(this.colComplemento, typeof(string), false, 30) { DataType = typeof(string) },
                new ValidacaoTipo(this.colBairro, typeof(string), false, 60) { DataType = typeof(string) },
                new ValidacaoTipo(this.colCidade, typeof(string), true, 40) { DataType = typeof(string) },
                new ValidacaoTipo(this.colUF, typeof(string), true, 2) { DataType = typeof(UFType) },
                new ValidacaoCustomizada(this.colCEP, this.ValidaCep, true) { DataType = typeof(CepType) },
                new ValidacaoCustomizada(this.colTelefone, this.ValidaFone, false) { DataType = typeof(TelephoneType) },
                new ValidacaoCustomizada(this.colCelular, this.ValidaCel, false) { DataType = typeof(CelType) },
                new ValidacaoCustomizada(this.colEmail, this.ValidaEmail, false) { DataType = typeof(string) },
                new Validacao(this.colChaveCTe),
                new Validacao(this.colTransportadora),
                new Validacao(this.colFoneTransp),
                new Validacao(this.colDacte)
            };
        }

        private static string SacadosFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), SACADOS_FILE_NAME);
        }

        private void RemessaQUADAVIK_Load(object sender, EventArgs e)
        {
            DacteInformation.ListaBase = new ListaBaseXML();
            if (File.Exists(SacadosFilePath()))
            {
                using (var reader = new StreamReader(SacadosFilePath()))
                {
                    DacteInformation.ListaBase = (ListaBaseXML)new XmlSerializer(typeof(ListaBaseXML)).Deserialize(reader);
                }
            }

            Thread pull = new Thread(new PullRemessaQuadavikUpdate().Pull);
            pull.IsBackground = true;
            pull.Start();
        }

        private void dgvLista_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Formats once the grid has committed the value: under Mono the first cell typed in the
            // new row gets its value only after this event.
            this.BeginInvoke(new MethodInvoker(() => this.formataCelula(e.RowIndex, e.ColumnIndex)));
        }

        private void formataCelula(int row, int column)
        {
            bool formatted = new Formatacoes().formataValores(this.validacoes, this.dgvLista, row, column, true);

            if (formatted && column == this.colCPFCNPJ.Index)
            {
                this.preencheSacado(row);
            }
        }

        /// <summary>
        /// Fills the payer cells of the row from the register entry of its CPF/CNPJ, when there is one.
        /// </summary>
        private void preencheSacado(int row)
        {
            string error = null;
            string inscricao = Formatacoes.formataInteiros(Convert.ToString(this.dgvLista.Rows[row].Cells[this.colCPFCNPJ.Index].Value), ref error);
            Sacados sacado = DacteInformation.ListaBase.Find(s => s.Ind != null && Formatacoes.formataInteiros(s.Ind, ref error) == inscricao);

            if (sacado == null)
            {
                return;
            }

            DataGridViewCellCollection cells = this.dgvLista.Rows[row].Cells;
            cells[this.colNome.Index].Value = sacado.Nom;
            cells[this.colEndereco.Index].Value = sacado.End;
            cells[this.colNumero.Index].Value = sacado.NroEnd;
            cells[this.colBairro.Index].Value = sacado.Bai;
            cells[this.colCidade.Index].Value = sacado.Cid;
            cells[this.colUF.Index].Value = sacado.Uf;
            cells[this.colCEP.Index].Value = sacado.Cep;
            cells[this.colTelefone.Index].Value = sacado.Tel;
            cells[this.colCelular.Index].Value = sacado.Cel;
            cells[this.colEmail.Index].Value = sacado.Mail;
        }

        private void dgvLista_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colDacte.Index || this.dgvLista.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            this.indice = e.RowIndex;
            DacteInformation.RowNumber = e.RowIndex;
            DacteInformation.Search = TitulosDactes.ContainsKey(e.RowIndex);

            new DacteInformation().ShowDialog(this);
        }

        private void dgvLista_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A title that was never linked shows the same text that updateVincula gives it.
            if (e.ColumnIndex == this.colDacte.Index && e.Value == null)
            {
                e.Value = "Vincular";
                e.FormattingApplied = true;
            }
        }

        public void updateVincula(DataGridView view, int row)
        {
            view.Rows[row].Cells[this.colDacte.Index].Value = TitulosDactes.ContainsKey(row) ? "Vinculado" : "Vincular";
        }

        public void buttonDacteColor()
        {
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                row.Cells[this.colDacte.Index].Style.BackColor = TitulosDactes.ContainsKey(row.Index) ? Color.LightGreen : Color.Empty;
            }
        }

        /// <summary>
        /// Appends a copy of title DacteInformation.RowNumber, linked to the same DACTE list.
        /// </summary>
        public void duplicaDacte()
        {
            DataGridViewRow origem = this.dgvLista.Rows[DacteInformation.RowNumber];
            int row = this.dgvLista.Rows.Add();

            for (int column = 0; column < this.dgvLista.Columns.Count; column++)
            {
                this.dgvLista.Rows[row].Cells[column].Value = origem.Cells[column].Value;
            }

            TitulosDactes.Add(row, TitulosDactes[DacteInformation.RowNumber]);
            this.CarregaDadosTranpDacte(row);
            this.updateVincula(this.dgvLista, row);
        }

        /// <summary>
        /// Writes the first DACTE linked to the title into its CT-e key, transporter and phone cells.
        /// </summary>
        public void CarregaDadosTranpDacte(int row)
        {
            DACTE dacte = ListaDacte[TitulosDactes[row]][0];
            DataGridViewCellCollection cells = this.dgvLista.Rows[row].Cells;
            cells[this.colChaveCTe.Index].Value = dacte.nfe;
            cells[this.colTransportadora.Index].Value = dacte.NomeTransp;
            cells[this.colFoneTransp.Index].Value = dacte.FoneTransp;
        }

        public void Desvincula(int row)
        {
            DataGridViewCellCollection cells = this.dgvLista.Rows[row].Cells;
            cells[this.colChaveCTe.Index].Value = null;
            cells[this.colTransportadora.Index].Value = null;
            cells[this.colFoneTransp.Index].Value = null;
        }

        public void DesvinculaTudo()
        {
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                if (!row.IsNewRow)
                {
                    this.Desvincula(row.Index);
                }
            }
        }
    }
}
