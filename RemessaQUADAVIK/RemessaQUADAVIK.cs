/*
 * Shows a grid of titles, one row per title, and turns it into a CNAB remittance file. On load it
 * reads the payer register from Sacados.xml and starts a background update pull. Each edited cell
 * is formatted after the grid commits it, and a formatted CPF/CNPJ fills the payer cells from the
 * register. Generating checks every row against its column rule, then writes the CNAB text, zips
 * it and saves the register. The DACTE button opens DacteInformation; the static dictionaries
 * TitulosDactes and ListaDacte hold each row's link, which the public methods read by row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using RemessaQUADAVIK.ImportacaoCNAB;

namespace RemessaQUADAVIK
{
    public partial class RemessaQUADAVIK : Validacoes
    {
        /// <summary>
        /// Resolved by SacadosFilePath in the folder of the running assembly, not the current
        /// directory.
        /// </summary>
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

        /// <summary>
        /// The rules are built after InitializeComponent because they take the column objects,
        /// which exist only once it has run.
        /// </summary>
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
            // CodeBase is a file URI; Uri.LocalPath turns it into an ordinary path before its
            // directory is taken.
            return Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), SACADOS_FILE_NAME);
        }

        private void RemessaQUADAVIK_Load(object sender, EventArgs e)
        {
            // Starting with an empty register means the later Find and Add calls work even when
            // the file is absent. A file that fails to deserialize throws out of Load.
            DacteInformation.ListaBase = new ListaBaseXML();
            if (File.Exists(SacadosFilePath()))
            {
                using (var reader = new StreamReader(SacadosFilePath()))
                {
                    DacteInformation.ListaBase = (ListaBaseXML)new XmlSerializer(typeof(ListaBaseXML)).Deserialize(reader);
                }
            }

            Thread pull = new Thread(new PullRemessaQuadavikUpdate().Pull);
            // As a background thread, the pull neither blocks the form nor keeps the process alive
            // after the form closes.
            pull.IsBackground = true;
            pull.Start();
        }

        private void btnGerarRemessa_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its typed value is what gets validated and
            // written.
            this.dgvLista.EndEdit();

            // Reset before the loop because the rules only ever clear IsValid.
            IsValid = true;
            string mensagens = string.Empty;
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }

                foreach (Validacao validacao in this.validacoes)
                {
                    string message = null;
                    // Failure texts are collected row by row. The stop at IsValid depends on that
                    // flag, which the rules clear, not on these return values.
                    if (!validacao.Validar(row, this, ref message))
                    {
                        mensagens += message + Environment.NewLine;
                    }
                }
            }

            if (!IsValid)
            {
                this.showMessage(mensagens, "Erro ao gerar remessa");
                return;
            }

            DateTime agora = DateTime.Now;
            // The name is REMESSA_ followed by eight date digits, an underscore and six time
            // digits, so names differ from second to second.
            string nomeArquivo = "REMESSA_" + agora.ToString("yyyyMMdd_HHmmss");
            FileDirecotryManager diretorios = new FileDirecotryManager();
            string raiz = diretorios.RootDiretoryGenerate();
            string zip = Path.Combine(diretorios.OutputDiretoryGenerate(), nomeArquivo + ".zip");

            // Order matters: the text must be in raiz before the zip call, and raiz is emptied,
            // subfolders included, only afterwards.
            File.WriteAllText(Path.Combine(raiz, nomeArquivo + ".txt"), this.geraCNAB(agora).ToString());
            new FileManager().GenerateZIPFile(raiz, zip);
            diretorios.ClearDirectoryWithSub(raiz);

            // The register is saved only after a remittance passes validation and is written.
            this.gravaSacados();

            this.showMessage("Arquivo de remessa gerado em: " + zip, "Importante");
        }

        private string texto(DataGridViewRow row, DataGridViewColumn column)
        {
            // Convert.ToString of an empty cell's null value gives an empty string, so callers
            // never see null.
            return Convert.ToString(row.Cells[column.Index].Value);
        }

        /// <summary>
        /// A value in reais as whole cents: "1.500,50" gives "150050"; an empty value gives "".
        /// </summary>
        private static string centavos(string valor)
        {
            // Math.Round rounds halves to even, so 0,125 becomes 12.5 and then 12.
            // Convert.ToDecimal reads the text with the current culture.
            return string.IsNullOrEmpty(valor) ? string.Empty : Math.Round(Convert.ToDecimal(valor) * 100).ToString("0");
        }

        private CNAB geraCNAB(DateTime data)
        {
            CNAB cnab = new CNAB();
            // The header carries the generation date as ddMMyy.
            cnab.SetHeader(data.ToString("ddMMyy"));

            // The header is record 1; a title with a CT-e key also takes the number of its auxiliary line.
            int sequencia = 2;
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }

                string error = null;
                string cep = Formatacoes.formataInteiros(this.texto(row, this.colCEP), ref error);
                string inscricao = Formatacoes.formataInteiros(this.texto(row, this.colCPFCNPJ), ref error);
                string documento = this.texto(row, this.colDocumento);
                string endereco = this.texto(row, this.colEndereco);
                string chave = this.texto(row, this.colChaveCTe);

                // The CEP must have at least 8 characters here; 01310100 splits into 01310 and
                // 100. An 11-digit inscription is sent as type 01, any other length as 02. From a
                // 44-character CT-e key, zero-based positions 25–33 give the nine-digit CT-e
                // number and 22–24 the series.
                cnab.SetBodyLine(cep.Substring(0, 5), cep.Substring(5, 3), documento,
                    Convert.ToDateTime(this.texto(row, this.colDataEmissao)).ToString("ddMMyy"),
                    Convert.ToDateTime(this.texto(row, this.colDataVencimento)).ToString("ddMMyy"),
                    documento, endereco, "01", inscricao.Length == 11 ? "01" : "02", inscricao,
                    this.texto(row, this.colNome), "01", sequencia,
                    centavos(this.texto(row, this.colDesconto)), centavos(this.texto(row, this.colValor)),
                    endereco, this.texto(row, this.colNumero), this.texto(row, this.colComplemento),
                    this.texto(row, this.colBairro), this.texto(row, this.colCidade), this.texto(row, this.colUF),
                    this.texto(row, this.colEmail), Formatacoes.formataInteiros(this.texto(row, this.colTelefone), ref error),
                    chave.Length == 44 ? chave.Substring(25, 9) : string.Empty,
                    chave.Length == 44 ? chave.Substring(22, 3) : string.Empty,
                    chave);

                // Three titles where only the second has a key get 2, 3 and 5, leaving sequencia
                // at 6 for the footer.
                sequencia += string.IsNullOrEmpty(chave) ? 1 : 2;
            }

            // The footer takes the number after the last body line, which is also the count of all
            // records including itself.
            cnab.SetFooter(sequencia.ToString());
            return cnab;
        }

        /// <summary>
        /// Stores each title's payer in the register and writes it to Sacados.xml.
        /// </summary>
        private void gravaSacados()
        {
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }

                string inscricao = this.texto(row, this.colCPFCNPJ);
                // Matches Ind against the cell text as it stands, while preencheSacado compares
                // digits only.
                Sacados sacado = DacteInformation.ListaBase.Find(s => s.Ind == inscricao);
                if (sacado == null)
                {
                    sacado = new Sacados { Ind = inscricao };
                    DacteInformation.ListaBase.Add(sacado);
                }

                // Every row overwrites the stored fields, so when two rows share a payer, the
                // later row's values are the ones kept.
                sacado.Nom = this.texto(row, this.colNome);
                sacado.End = this.texto(row, this.colEndereco);
                sacado.NroEnd = this.texto(row, this.colNumero);
                sacado.Bai = this.texto(row, this.colBairro);
                sacado.Cid = this.texto(row, this.colCidade);
                sacado.Uf = this.texto(row, this.colUF);
                sacado.Cep = this.texto(row, this.colCEP);
                sacado.Tel = this.texto(row, this.colTelefone);
                sacado.Cel = this.texto(row, this.colCelular);
                sacado.Mail = this.texto(row, this.colEmail);
            }

            // StreamWriter replaces the whole file with the current register.
            using (var writer = new StreamWriter(SacadosFilePath()))
            {
                new XmlSerializer(typeof(ListaBaseXML)).Serialize(writer, DacteInformation.ListaBase);
            }
        }

        private void dgvLista_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Formats once the grid has committed the value: under Mono the first cell typed in the
            // new row gets its value only after this event.
            this.BeginInvoke(new MethodInvoker(() => this.formataCelula(e.RowIndex, e.ColumnIndex)));
        }

        private void formataCelula(int row, int column)
        {
            // The payer lookup runs only when formatting reports success and the edited column is
            // CPF/CNPJ.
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
            // Both sides are reduced by formataInteiros, so stored and typed numbers match
            // regardless of punctuation. Entries without Ind are skipped before that call.
            Sacados sacado = DacteInformation.ListaBase.Find(s => s.Ind != null && Formatacoes.formataInteiros(s.Ind, ref error) == inscricao);

            if (sacado == null)
            {
                return;
            }

            // Overwrites whatever the user had already typed in these cells.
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
            // A header click has RowIndex -1; clicks on other columns and on the new-row
            // placeholder are ignored too.
            if (e.RowIndex < 0 || e.ColumnIndex != this.colDacte.Index || this.dgvLista.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            this.indice = e.RowIndex;
            // The dialog reads the row through these static fields. Search is true when the row
            // already has a DACTE list.
            DacteInformation.RowNumber = e.RowIndex;
            DacteInformation.Search = TitulosDactes.ContainsKey(e.RowIndex);
            // Limpar Tabela and Desvincular Tudo empty the Dactes folder, so it must be there.
            FileDirecotryManager diretorios = new FileDirecotryManager();
            diretorios.CreateSubDirectory(diretorios.RootDiretoryGenerate(), @"\Dactes");

            new DacteInformation().ShowDialog(this);
            // Vincular, Desvincular and Desvincular Tudo end the dialog by Hide(), which under Mono leaves its owner disabled.
            this.Enabled = true;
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
            // Row indexes stay valid as keys because the grid does not let the user delete rows.
            view.Rows[row].Cells[this.colDacte.Index].Value = TitulosDactes.ContainsKey(row) ? "Vinculado" : "Vincular";
        }

        public void buttonDacteColor()
        {
            foreach (DataGridViewRow row in this.dgvLista.Rows)
            {
                // Color.Empty returns an unlinked row's button to the default style color.
                row.Cells[this.colDacte.Index].Style.BackColor = TitulosDactes.ContainsKey(row.Index) ? Color.LightGreen : Color.Empty;
            }
        }

        /// <summary>
        /// Appends a copy of title DacteInformation.RowNumber, linked to the same DACTE list.
        /// </summary>
        public void duplicaDacte()
        {
            DataGridViewRow origem = this.dgvLista.Rows[DacteInformation.RowNumber];
            // Rows.Add places the row before the new-row placeholder and returns its index.
            int row = this.dgvLista.Rows.Add();

            for (int column = 0; column < this.dgvLista.Columns.Count; column++)
            {
                this.dgvLista.Rows[row].Cells[column].Value = origem.Cells[column].Value;
            }

            // The source row must already be in TitulosDactes, or the indexer throws. Both rows
            // then share one list code.
            TitulosDactes.Add(row, TitulosDactes[DacteInformation.RowNumber]);
            this.CarregaDadosTranpDacte(row);
            this.updateVincula(this.dgvLista, row);
        }

        /// <summary>
        /// Writes the first DACTE linked to the title into its CT-e key, transporter and phone cells.
        /// </summary>
        public void CarregaDadosTranpDacte(int row)
        {
            // Needs the row's list code in ListaDacte with at least one DACTE; only the first one
            // is shown.
            DACTE dacte = ListaDacte[TitulosDactes[row]][0];
            DataGridViewCellCollection cells = this.dgvLista.Rows[row].Cells;
            cells[this.colChaveCTe.Index].Value = dacte.nfe;
            cells[this.colTransportadora.Index].Value = dacte.NomeTransp;
            cells[this.colFoneTransp.Index].Value = dacte.FoneTransp;
        }

        public void Desvincula(int row)
        {
            // Only the cells are cleared; TitulosDactes is not changed here.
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
                    // updateVincula reads TitulosDactes, so a row still listed there keeps showing
                    // Vinculado.
                    this.updateVincula(this.dgvLista, row.Index);
                }
            }
        }
    }
}
