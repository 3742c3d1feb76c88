/*
 * Imports CT-e XML files into a grid, totals their face values, and links the resulting DACTE list
 * to one title row of the owner window. The owner stores the links in two maps: ListaDacte, from
 * list code to DACTE list, and TitulosDactes, from title row to list code. Search and RowNumber
 * are static and set before the form is shown, and Load reads them to choose between a new import
 * and editing a linked list. leArquivo parses each file, writes a row and copies the file to the
 * Dactes folder. The Vincular, Salvar and unlink buttons rebuild DACTE objects from the grid rows
 * or remove links, and LimpaListas then prunes lists that no title points to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ImportacaoDeNotas;

namespace RemessaQUADAVIK
{
    public partial class DacteInformation : Validacoes
    {
        /// <summary>
        /// Read by Load, verificaTecla and btnVincular. When true, the form edits the list already
        /// linked to RowNumber; when false, it starts a new import.
        /// </summary>
        public static bool Search { get; set; }
        /// <summary>
        /// Row of the owner's title list this form works on. It is the key into TitulosDactes for
        /// Load, btnVincular and btnSalvar, while the unlink buttons and Sair use the owner's
        /// indice instead.
        /// </summary>
        public static int RowNumber { get; set; }
        public static ListaBaseXML ListaBase = null;
        /// <summary>
        /// Full path of the file leArquivo is reading. It is kept in a field so that error
        /// messages, including the outer catch's, can name the file.
        /// </summary>
        public string _directory = null;
        public int qtdDuplicata = 0;
        public static int NegValidationMode;
        /// <summary>
        /// Code under which btnVincular stores a new list in ListaDacte. It stays on the instance
        /// after the form is hidden.
        /// </summary>
        public int codLista { get; set; }

        /// <summary>
        /// Every handler reaches the main window through Owner, so the form must be shown with a
        /// RemessaQUADAVIK as owner.
        /// </summary>
        public RemessaQUADAVIK RemessaQUADAVIK
        {
            get
            {
                return (RemessaQUADAVIK)this.Owner;
            }
        }

        public DacteInformation()
        {
            InitializeComponent();
        }

        #region Controle de tela

        private void DacteInformation_Load(object sender, EventArgs e)
        {
            // One blank row is added first. populaGridDacte starts writing at the last row, so in
            // Search mode the first stored DACTE fills this row instead of leaving a gap above it.
            dgvModalDacte.Rows.Add();
            dgvModalDacte.CurrentCell = dgvModalDacte.Rows[0].Cells[0];
            dgvModalDacte.BeginEdit(false);

            if (Search)
            {
                // Two lookups: the title row gives a list code, and the code gives the DACTE list.
                // Several titles may point to the same code.
                var codigo = RemessaQUADAVIK.TitulosDactes[RowNumber];
                List<DACTE> list = RemessaQUADAVIK.ListaDacte[codigo];
                populaGridDacte(list, dgvModalDacte);

                // In edit mode the table can't be cleared, because the menu item is off and F5 is
                // refused. The stored list then changes only through Save or the unlink buttons.
                btnDesVincular.Enabled = true;
                btnVincular.Enabled = false;
                btnSalvar.Enabled = true;
                limparTabelaToolStripMenuItem.Enabled = false;
            }
            else
            {
                // With nothing linked yet, only importing, clearing and Vincular are offered.
                btnDesVincular.Enabled = false;
                btnSalvar.Enabled = false;
                btnDesvincularALL.Enabled = false;
            }
        }

        private void limparTabelaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            limpaTabela();
        }

        private void importarXMLNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leArquivo(dgvModalDacte);
        }

        /// <summary>
        /// Asks for confirmation, empties the grid down to a blank row, and deletes the XML copies
        /// made by earlier imports.
        /// </summary>
        private void limpaTabela()
        {
            if (MessageBox.Show("Tem Certeza de que deseja apagar todos os dados da Tabela?", "Limpar Tabela",
            MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var view = dgvModalDacte;

                view.Rows.Clear();
                view.Rows.Add();
                view.Rows.RemoveAt(1);

                // atualizaTotal reads CurrentCell.RowIndex, so a current cell is set before the
                // total and footer are recomputed over the cleared grid.
                view.CurrentCell = view[0, 0];
                atualizaTotal(view);

                var DirectoryManager = new FileDirecotryManager();
                // Empties the Dactes folder under the same root that leArquivo copies into, so
                // those copies are removed together with the rows.
                DirectoryManager.ClearDirectory(DirectoryManager.RootDiretoryGenerate() + "\\Dactes");
            }
        }

        private void verificaTecla(DataGridView view, KeyEventArgs args)
        {
            // KeyPreview is on, so these keys reach the form even while the grid has focus.
            if (args.KeyCode == Keys.F5)
            {
                // While a linked list is being edited, F5 is refused, which matches the disabled
                // menu item.
                if (Search)
                    RemessaQUADAVIK.showMessage(" Não é permitido limpar a tabela pois está vinculada.", "Atenção");
                else
                    limpaTabela();
            }
            else if (args.KeyCode == Keys.F10)
            {
                leArquivo(dgvModalDacte);
            }
        }

        private void DacteInformation_AutoSizeChanged(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Minimized;
                Hide();
            }
        }

        /// <summary>
        /// Puts a blank row back whenever a removal leaves the grid with none, so CurrentCell, the
        /// footer and leArquivo's check of the last row have a row to use.
        /// </summary>
        private void dgvModalDacte_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (dgvModalDacte.Rows.Count < 1)
                dgvModalDacte.Rows.Add();
        }

        /// <summary>
        /// RowIndex is zero-based, so entering the third of five rows shows Linha 3 de 5.
        /// </summary>
        private void dgvModalDacte_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            var totalRows = dgvModalDacte.Rows.Count;
            var rowIndex = e.RowIndex + 1;
            updateFooter(sender as DataGridView, rowIndex, totalRows);
        }

        /// <summary>
        /// Sums the Vlr. Face column over every row and shows the result as currency in the current
        /// culture, then refreshes the footer from the current cell.
        /// </summary>
        private void atualizaTotal(DataGridView view)
        {
            decimal valor = 0;
            string text = null;
            for (int i = 0; i < view.Rows.Count; i++)
            {
                try
                {
                    // Dots become commas before Convert.ToDecimal, which uses the current culture.
                    // With a comma decimal separator, the XML text 150.75 becomes 150,75 and
                    // parses as 150.75. Null and empty cells add nothing, and a cell that still
                    // fails to parse is dropped by the empty catch.
                    text = view.Rows[i].Cells["colValorFace"].Value != null && view.Rows[i].Cells["colValorFace"].Value != "" ? view.Rows[i].Cells["colValorFace"].Value.ToString().Replace(".", ",") : null;
                    valor += text != null && text != "" ? Convert.ToDecimal(text) : 0;
                }
                catch { }
            }

            this.totFaceValue.Text = valor.ToString("C");

            var totalRows = view.Rows.Count;
            // CurrentCell must be set before this is called; with no current cell this line
            // throws.
            var rowIndex = view.CurrentCell.RowIndex + 1;
            updateFooter(view, rowIndex, totalRows);
        }

        private void updateFooter(DataGridView view, int rowIndex, int totalRows)
        {
            lblLine.Text = "Linha " + rowIndex + " de " + totalRows;
        }

        #endregion Methods

        private void DacteInformation_KeyUp(object sender, KeyEventArgs e)
        {
            verificaTecla(dgvModalDacte, e);
        }

        /// <summary>
        /// Lets the user pick several XML files. Each accepted CT-e adds a grid row and a copy of
        /// the file named by its key, and rejected files are collected in table as file and reason
        /// pairs to be shown at the end.
        /// </summary>
        public void leArquivo(DataGridView view)
        {
            DataTable table = new DataTable();
            table.Columns.Add("nmFile");
            table.Columns.Add("dsError");

            string Endereco = string.Empty;
            string Pasta = string.Empty;

            OpenFileDialog EnderecoArquivo = new OpenFileDialog();
            EnderecoArquivo.Filter = "XML Files (*.xml)|*.xml";
            EnderecoArquivo.Multiselect = true;
            if (EnderecoArquivo.ShowDialog() == DialogResult.OK)
            {
                // FileName is the full path of the first selected file, so removing its name
                // leaves the folder with its trailing separator: C:\xml\a.xml minus a.xml gives
                // C:\xml\. Each name in SafeFileNames is later joined to this folder.
                Pasta = EnderecoArquivo.FileName.Replace(EnderecoArquivo.SafeFileNames[0], "");
                string[] arquivos = EnderecoArquivo.SafeFileNames;

                try
                {
                    // isEmpty is set when the last row already holds a value, and then a row is
                    // added. Imports therefore append after existing data and reuse a trailing
                    // blank row.
                    bool isEmpty = false;

                    if (view.Rows.Count > 0)
                    {
                        foreach (DataGridViewCell item in view.Rows[view.Rows.Count - 1].Cells)
                        {
                            if (item.Value != null)
                            {
                                isEmpty = true;
                                break;
                            }
                        }

                        if (isEmpty)
                            view.Rows.Add();
                    }
                    else
                        view.Rows.Add();

                    // Index of the grid row the next accepted file is written to. It advances only
                    // after a file is fully written, so a file skipped midway leaves the row free
                    // for the next one.
                    int row = view.Rows.Count - 1;
                    FileDirecotryManager DirectoryManager = new FileDirecotryManager();
                    FileManager manager = new FileManager();

                    for (int file = 0; file < arquivos.Length; file++)
                    {
                        Endereco = Pasta + arquivos[file];
                        if (!string.IsNullOrEmpty(Endereco))
                        {
                            _directory = Endereco;
                        }

                        XElement Doc = null;

                        try
                        {
                            // DTDs are ignored and no resolver is set, so referenced DTD files and
                            // external entities are not loaded. A file that fails to parse is
                            // listed in table, and the loop moves on.
                            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
                            using (var reader = XmlReader.Create(!string.IsNullOrEmpty(Endereco) ? Endereco : _directory, settings))
                            {
                                Doc = XElement.Load(reader);
                            }
                        }
                        catch
                        {
                            table.Rows.Add("Arquivo: " + _directory, "Erro: XML identificado como NFe inválida.");
                            continue;
                        }

                        XNamespace ns = Doc.Name.Namespace;
                        // A file outside the CT-e namespace gets its own message box and is
                        // skipped with no table entry. No row is written for it and row does not
                        // advance.
                        if (ns != "http://www.portalfiscal.inf.br/cte")
                        {
                            RemessaQUADAVIK.showMessage(" O arquivo que você esta tentando ler é uma NFe e só é permitido importar arquivos do tipo DACTE.", "Erro");
                        }
                        else
                        {
                            // Two layouts are accepted: a CTe root holding infCte, or a root that
                            // wraps a CTe element. Anything else in the namespace is listed as
                            // rejected.
                            bool isRootCte = Doc.Name.LocalName == "CTe" && Doc.Element(ns + "infCte") != null;
                            if (Doc.Element(ns + "CTe") == null && !isRootCte)
                            {
                                table.Rows.Add("Arquivo: " + _directory, "Erro: XML identificado como NFe inválida.");
                                continue;
                            }

                            var elemt = isRootCte ? Doc.Element(ns + "infCte") : Doc.Element(ns + "CTe").Element(ns + "infCte");
                            // The Id attribute is upper-cased and CTE is removed, leaving only the
                            // key. The key fills the NFe column and names the copied file.
                            var cteId = elemt.Attribute("Id").Value.ToUpper().Replace("CTE", "");
                            var cteEmissionDate = elemt.Element(ns + "ide").Element(ns + "dhEmi") != null ? elemt.Element(ns + "ide").Element(ns + "dhEmi").Value : string.Empty;
                            // dhEmi begins with YYYY-MM-DD, so characters 8-9, 5-6 and 0-3 give
                            // DD/MM/YYYY. A missing dhEmi gives an empty date. A value shorter
                            // than ten characters throws into the outer catch, which ends the
                            // whole import.
                            var formattedDate = !string.IsNullOrEmpty(cteEmissionDate) ? cteEmissionDate.Substring(8, 2) + "/" + cteEmissionDate.Substring(5, 2) + "/" + cteEmissionDate.Substring(0, 4) : cteEmissionDate;
                            var cteTotalValue = default(string);
                            var nCT = elemt.Element(ns + "ide").Element(ns + "nCT").Value;
                            var cfopValue = string.Empty;

                            // Distinct CFOPs across the ide elements are joined in the order they
                            // are first seen, so 5353, 6353, 5353 gives 5353,6353. Convert.ToInt32
                            // drops leading zeros, and a non-numeric CFOP throws into the outer
                            // catch.
                            IEnumerable<XElement> ides = elemt.Elements(XName.Get("ide", ns.NamespaceName));
                            if (ides != null)
                            {
                                var cfops = new List<int>();
                                foreach (var item in ides)
                                {
                                    XElement CFOP = item.Element(XName.Get("CFOP", ns.NamespaceName));
                                    if (CFOP != null)
                                    {
                                        var cfop = Convert.ToInt32(CFOP.Value);
                                        if (!cfops.Contains(cfop))
                                            cfops.Add(cfop);
                                    }
                                }

                                foreach (var cfop in cfops)
                                {
                                    if (string.IsNullOrEmpty(cfopValue))
                                        cfopValue += cfop.ToString();
                                    else
                                        cfopValue += "," + cfop.ToString();
                                }
                            }

                            // A missing xNome leaves both name and phone empty, and the phone is
                            // read only when enderEmit has a fone. emit must exist, and so must
                            // enderEmit when xNome is present; otherwise the exception ends the
                            // import in the outer catch.
                            bool hasComponent = elemt.Element(ns + "emit").Element(ns + "xNome") != null;
                            var transportadora = string.Empty;
                            var fone = string.Empty;
                            if (hasComponent)
                            {
                                transportadora = elemt.Element(ns + "emit").Element(ns + "xNome") != null ? elemt.Element(ns + "emit").Element(ns + "xNome").Value : string.Empty;
                                if (elemt.Element(ns + "emit").Element(ns + "enderEmit").Element(ns + "fone") != null)
                                    fone = elemt.Element(ns + "emit").Element(ns + "enderEmit").Element(ns + "fone") != null ? elemt.Element(ns + "emit").Element(ns + "enderEmit").Element(ns + "fone").Value : string.Empty;
                            }

                            List<string> Columns = GetDacteColumns();
                            // vRec under vPrest becomes the face value exactly as written in the
                            // XML. Without vPrest, the file is reported in a message box and
                            // skipped before any cell is written. A vPrest without vRec gives an
                            // empty value.
                            if (elemt.Element(ns + "vPrest") != null)
                            {
                                cteTotalValue = elemt.Element(ns + "vPrest").Element(ns + "vRec") != null ? elemt.Element(ns + "vPrest").Element(ns + "vRec").Value : string.Empty;
                            }
                            else
                            {
                                RemessaQUADAVIK.showMessage("XML identificado como DACTE invalida. Arquivo: " + _directory);
                                continue;
                            }

                            // Every column from GetDacteColumns gets its value, cut to the
                            // column's MaxInputLength: 18 for date and value, 44 for the key, and
                            // the grid default for the others.
                            foreach (var col in Columns)
                            {
                                if (view.Rows.Count <= row)
                                    view.Rows.Add();

                                var cell = view.Rows[row].Cells[col];
                                var colType = view.Columns[cell.ColumnIndex] as DataGridViewTextBoxColumn;

                                string value = string.Empty;
                                switch (col)
                                {
                                    case "colDataEmissao":
                                        value = formattedDate;
                                        break;

                                    case "colValorFace":
                                        value = cteTotalValue;
                                        break;

                                    case "colNFe":
                                        value = cteId;
                                        break;

                                    case "colNomeTransportadora":
                                        value = transportadora;
                                        break;

                                    case "colTelefoneTransportadora":
                                        value = fone;
                                        break;

                                    case "colCFOPs":
                                        value = cfopValue;
                                        break;
                                }

                                int max = colType.MaxInputLength;
                                if (value.Length > max)
                                {
                                    cell.Value = value.Substring(0, max);
                                }
                                else
                                {
                                    cell.Value = value;
                                }
                            }

                            // The copy is made only after the row is written. It is named by the
                            // key, so importing the same CT-e twice targets the same file name.
                            var raiz = DirectoryManager.RootDiretoryGenerate();
                            var folder = DirectoryManager.CreateSubDirectory(raiz, @"\Dactes");
                            manager.CopyFiles(Pasta, folder, arquivos[file], cteId + ".xml");

                            row++;
                        }
                        // Total and footer are refreshed after every file that doesn't end in a
                        // continue, not once at the end.
                        atualizaTotal(view);
                        btnVincular.Focus();
                    }
                }
                catch (IOException)
                {
                    // Any of these exceptions ends the whole import. Rows already written stay,
                    // later files are not read, and the rejected-file list is not shown.
                    RemessaQUADAVIK.showMessage("O arquivo que você esta tentando ler está possivelmente aberto, ou inacessivel, verifique.");
                    return;
                }
                catch (XmlException)
                {
                    RemessaQUADAVIK.showMessage("XML identificado como DACTE invalida. Arquivo: " + _directory);
                    return;
                }
                catch (Exception e)
                {
                    RemessaQUADAVIK.showMessage("Ocorreu um erro inesperado. Descrição:" + e.Message);
                    return;
                }

                // All rejections are shown together in one box, one line per file as name -
                // reason, with Ok and Copy buttons. When there are none, nothing is shown.
                string messages = string.Empty;
                foreach (DataRow row in table.Rows)
                {
                    messages = messages + row["nmFile"].ToString() + " - " + row["dsError"].ToString() + "\n";
                }

                if (!string.IsNullOrEmpty(messages))
                {
                    showCustomMessage(messages, "Arquivos não importados", ImportacaoDeNotas.ButtonOptions.Ok | ImportacaoDeNotas.ButtonOptions.Copy, 800, 400).OkClick += customMessage_OkClick;
                }
            }
        }

        private List<string> GetProperLayout(bool isCheck)
        {
            return GetDacteColumns();
        }

        /// <summary>
        /// Closes the message box that raised the event; leArquivo attaches it to the rejected-file
        /// box.
        /// </summary>
        protected void customMessage_OkClick(object sender, EventArgs e)
        {
            var message = ((CustomMessageBox)sender);
            message.Close();
        }

        /// <summary>
        /// Column names in the order import and refill write them. Each must match a Name set in
        /// the designer, because cells are looked up by these strings.
        /// </summary>
        public static List<string> GetDacteColumns()
        {
            return new List<string>() {"colDataEmissao",
                                                    "colValorFace",
                                                    "colNFe",
                                                    "colNomeTransportadora",
                                                    "colTelefoneTransportadora",
                                                    "colCFOPs"};
        }

        protected void btnImport_Click(object sender, EventArgs e)
        {
            leArquivo(dgvModalDacte);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente sair?", "Sair", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // On exit the owner refreshes its current row (indice) and the DACTE button,
                // whether or not anything was linked.
                RemessaQUADAVIK.updateVincula(RemessaQUADAVIK.dgvLista, RemessaQUADAVIK.indice);
                RemessaQUADAVIK.buttonDacteColor();
                Close();
            }
        }

        private void btnVincular_Click(object sender, EventArgs e)
        {
            // Builds DACTEs from the grid, stores them as a new list under a fresh code, links
            // that code to title RowNumber, and passes the transport data to the owner.
            List<DACTE> LISTADACTE = new List<DACTE>();

            foreach (DataGridViewRow LinhaGrid in dgvModalDacte.Rows)
            {
                DataGridViewCell cellNFe = LinhaGrid.Cells["colNFe"];
                DataGridViewCell cellValorFace = LinhaGrid.Cells["colValorFace"];
                DataGridViewCell colData = LinhaGrid.Cells["colDataEmissao"];
                DataGridViewCell cellNomeTransp = LinhaGrid.Cells["colNomeTransportadora"];
                DataGridViewCell cellTelefoneTransp = LinhaGrid.Cells["colTelefoneTransportadora"];
                DataGridViewCell cellCFOPs = LinhaGrid.Cells["colCFOPs"];

                // Only rows with key, value, date, name and phone set become DACTEs. The blank
                // padding row has null cells and is skipped. Imported rows always hold strings,
                // empty ones included: an empty date or value is read as none, like atualizaTotal.
                if (cellNFe.Value != null && cellValorFace.Value != null && colData.Value != null && cellNomeTransp.Value != null && cellTelefoneTransp.Value != null)
                {
                    DACTE dacte = new DACTE();
                    dacte.nfe = cellNFe.Value.ToString();
                    // The date text is parsed by Convert.ToDateTime in the current culture, and
                    // the value has its dots turned into commas, as in atualizaTotal.
                    dacte.dataEmissao = colData.Value.ToString() != "" ? Convert.ToDateTime(colData.Value) : default(DateTime);
                    dacte.faceValue = cellValorFace.Value.ToString() != "" ? Convert.ToDouble(cellValorFace.Value.ToString().Replace(".", ",")) : 0;
                    dacte.NomeTransp = cellNomeTransp.Value.ToString();
                    dacte.FoneTransp = cellTelefoneTransp.Value.ToString();
                    dacte.CFOPs = cellCFOPs.Value.ToString();
                    LISTADACTE.Add(dacte);
                }
            }

            if (LISTADACTE.Count <= 0)
            {
                showMessage("É preciso importar Dactes para vincular.", "Erro");
                return;
            }

            if (!Search)
            {
                // A new code is the count plus one: with codes 1, 2 and 3 stored, the new list
                // gets 4; a code still taken (an unlinked list left a gap) moves on to the next
                // free one. The list is stored before the quantity check. If the quantity is
                // refused, no title points to it, and LimpaListas drops it the next time it runs.
                codLista = RemessaQUADAVIK.ListaDacte.Keys.Count + 1;
                while (RemessaQUADAVIK.ListaDacte.ContainsKey(codLista))
                    codLista++;

                RemessaQUADAVIK.ListaDacte.Add(codLista, LISTADACTE);
            }

            // txbQtdDup takes only digits and at most five of them, so the largest value, 99999,
            // fits an int. Empty text counts as zero.
            int qtdDuplicata = txbQtdDup.Text != "" ? Convert.ToInt32(txbQtdDup.Text) : 0;

            if (qtdDuplicata == 0)
            {
                showMessage("É preciso informar uma quantidade.", "Erro");
                txbQtdDup.Focus();
                return;
            }

            // A quantity of n links title RowNumber once and calls duplicaDacte n-1 times; with 3,
            // that is one Add and two duplicaDacte calls. In Search mode nothing is added here,
            // and only the refresh below runs.
            if (!Search)
                if (qtdDuplicata > 1)
                {
                    for (int i = 0; i < qtdDuplicata; i++)
                    {
                        if (i != 0)
                            RemessaQUADAVIK.duplicaDacte();
                        else
                            RemessaQUADAVIK.TitulosDactes.Add(RowNumber, codLista);
                    }
                }
                else
                    RemessaQUADAVIK.TitulosDactes.Add(RowNumber, codLista);

            RemessaQUADAVIK.CarregaDadosTranpDacte(RowNumber);
            // The form is hidden, not closed, so this instance and its grid stay alive.
            this.Hide();

            // Atualiza botão de vincular ...
            RemessaQUADAVIK.updateVincula(RemessaQUADAVIK.dgvLista, RowNumber);
            RemessaQUADAVIK.buttonDacteColor();

            RemessaQUADAVIK.Focus();
        }

        private void btnDesVincular_Click(object sender, EventArgs e)
        {
            // Unlinks the owner's current row (indice), not RowNumber. LimpaListas then drops only
            // the lists no remaining title points to, so a list still shared with other titles
            // stays.
            var indice = RemessaQUADAVIK.indice;
            RemessaQUADAVIK.TitulosDactes.Remove(indice);
            LimpaListas();

            RemessaQUADAVIK.Desvincula(indice);
            this.Hide();

            // Atualiza botão de vincular ...
            RemessaQUADAVIK.updateVincula(RemessaQUADAVIK.dgvLista, indice);
            RemessaQUADAVIK.buttonDacteColor();
            RemessaQUADAVIK.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing link for RowNumber, or a row whose date or value won't parse, ends in
                // the catch below with a message.
                var codigo = RemessaQUADAVIK.TitulosDactes[RowNumber];
                List<DACTE> dactes = RemessaQUADAVIK.ListaDacte[codigo];
                // The list is refilled in place once every row is read, so every title mapped to
                // this code sees the new rows and a failed save leaves it as it was.
                List<DACTE> novas = new List<DACTE>();
                foreach (DataGridViewRow LinhaGrid in dgvModalDacte.Rows)
                {
                    DataGridViewCell cellNFe = LinhaGrid.Cells["colNFe"];
                    DataGridViewCell cellValorFace = LinhaGrid.Cells["colValorFace"];
                    DataGridViewCell colData = LinhaGrid.Cells["colDataEmissao"];
                    DataGridViewCell cellNomeTransp = LinhaGrid.Cells["colNomeTransportadora"];
                    DataGridViewCell cellTelefoneTransp = LinhaGrid.Cells["colTelefoneTransportadora"];
                    DataGridViewCell cellCFOPs = LinhaGrid.Cells["colCFOPs"];

                    if (cellNFe.Value != null && cellValorFace.Value != null && colData.Value != null && cellNomeTransp.Value != null && cellTelefoneTransp.Value != null)
                    {
                        DACTE dacte = new DACTE();
                        dacte.nfe = cellNFe.Value.ToString();
                        dacte.dataEmissao = colData.Value.ToString() != "" ? Convert.ToDateTime(colData.Value) : default(DateTime);
                        dacte.faceValue = cellValorFace.Value.ToString() != "" ? Convert.ToDouble(cellValorFace.Value.ToString().Replace(".", ",")) : 0;
                        dacte.NomeTransp = cellNomeTransp.Value.ToString();
                        dacte.FoneTransp = cellTelefoneTransp.Value.ToString();
                        // Unlike btnVincular, a null CFOPs cell is stored here as null instead of
                        // throwing.
                        dacte.CFOPs = cellCFOPs.Value != null ? cellCFOPs.Value.ToString() : null;
                        novas.Add(dacte);
                    }
                }

                // An empty grid is refused, so Save never empties a stored list.
                if (novas.Count <= 0)
                {
                    showMessage("É preciso importar Dactes para vincular.", "Erro");
                    return;
                }

                dactes.Clear();
                dactes.AddRange(novas);

                showMessage("Registro Atualizado com sucesso.", "Importante");
                // The owner reloads transport data and link state for RowNumber, so it shows the
                // edited rows.
                RemessaQUADAVIK.CarregaDadosTranpDacte(RowNumber);
                RemessaQUADAVIK.updateVincula(RemessaQUADAVIK.dgvLista, RowNumber);
            }
            catch (Exception ex)
            {
                showMessage("Ocorreu um erro inesperado ao salvar. Descrição:" + ex.Message, "Erro");
            }
        }

        private void btnDesvincularALL_Click(object sender, EventArgs e)
        {
            var indice = RemessaQUADAVIK.indice;
            // The code is read before any link is removed; it names the list dropped from
            // ListaDacte below.
            var codigo = RemessaQUADAVIK.TitulosDactes[indice];

            // Titles linked to any stored list are gathered first and removed afterwards, so the
            // collection is not changed while it is enumerated. Only this title's list is then
            // removed from ListaDacte.
            List<int> titles = new List<int>();
            foreach (var item in RemessaQUADAVIK.TitulosDactes)
            {
                if (RemessaQUADAVIK.ListaDacte.ContainsKey(item.Value))
                    titles.Add(item.Key);
            }
            foreach (var item in titles)
            {
                //Remove nota que estao vinculadas
                RemessaQUADAVIK.TitulosDactes.Remove(item);
            }

            RemessaQUADAVIK.DesvinculaTudo();
            // Other lists stay in ListaDacte with no title pointing to them until LimpaListas next
            // runs.
            RemessaQUADAVIK.ListaDacte.Remove(codigo);
            var DirectoryManager = new FileDirecotryManager();
            // Emptied for all imports, not only the copies behind this title's list.
            DirectoryManager.ClearDirectory(DirectoryManager.RootDiretoryGenerate() + "\\Dactes");

            this.Hide();

            // Atualiza botão de vincular ...
            RemessaQUADAVIK.updateVincula(RemessaQUADAVIK.dgvLista, indice);
            RemessaQUADAVIK.buttonDacteColor();
            RemessaQUADAVIK.Focus();
        }

        /// <summary>
        /// Writes one row per DACTE starting at the last row, so a grid holding one blank row, as
        /// after Load, is filled from row 0. For example, two DACTEs fill row 0, then add and fill
        /// row 1.
        /// </summary>
        public void populaGridDacte(List<DACTE> listaDacte, DataGridView view)
        {
            List<string> Columns = GetDacteColumns();
            int j = view.Rows.Count - 1; // soma linha
            Formatacoes format = new Formatacoes();

            for (int c = 0; c < listaDacte.Count; c++)
            {
                foreach (var col in Columns)
                {
                    if (view.Rows.Count <= j)
                        view.Rows.Add();

                    var cell = view.Rows[j].Cells[col];
                    var colType = view.Columns[cell.ColumnIndex] as DataGridViewTextBoxColumn;

                    string value = string.Empty;
                    switch (col)
                    {
                        case "colDataEmissao":
                            // This writes the same dd/MM/yyyy text the import produces, so Save
                            // can parse it back; a DACTE linked without a date shows none.
                            value = listaDacte[c].dataEmissao != default(DateTime) ? string.Format("{0:dd/MM/yyyy}", listaDacte[c].dataEmissao.Date) : string.Empty;
                            break;

                        case "colValorFace":
                            // faceValue is a double written with ToString in the current culture.
                            value = listaDacte[c].faceValue.ToString();
                            break;

                        case "colNFe":
                            value = Convert.ToString(listaDacte[c].nfe);
                            break;

                        case "colNomeTransportadora":
                            value = listaDacte[c].NomeTransp != null && listaDacte[c].NomeTransp != "" ? listaDacte[c].NomeTransp : string.Empty;
                            break;

                        case "colTelefoneTransportadora":
                            value = listaDacte[c].FoneTransp != null && listaDacte[c].FoneTransp != "" ? listaDacte[c].FoneTransp : string.Empty;
                            break;

                        case "colCFOPs":
                            value = listaDacte[c].CFOPs != null && listaDacte[c].CFOPs != "" ? listaDacte[c].CFOPs : string.Empty;
                            break;
                    }

                    // Cut to the same limits as the import, so a refilled row matches an imported
                    // one.
                    int max = colType.MaxInputLength;
                    if (value.Length > max)
                    {
                        cell.Value = value.Substring(0, max);
                    }
                    else
                    {
                        cell.Value = value;
                    }
                }
                j++;
            }

            // Total and footer are refreshed once, after all rows are written.
            atualizaTotal(view);
        }

        /// <summary>
        /// Removes every list whose code no entry in TitulosDactes maps to. Codes are gathered
        /// first and removed in a second loop, because removing from ListaDacte while enumerating
        /// it would throw. With lists 1 and 2 and only title 5 mapped to 1, list 2 is removed.
        /// </summary>
        public static void LimpaListas()
        {
            List<int?> codList = new List<int?>();
            foreach (var item in RemessaQUADAVIK.ListaDacte)
            {
                //links não estao lincados
                if (!(RemessaQUADAVIK.TitulosDactes.ContainsValue(item.Key)))
                    codList.Add(item.Key);
            }
            //Remove listas que estao sem vinculo
            foreach (var item in codList)
                RemessaQUADAVIK.ListaDacte.Remove(item);
        }

        /// <summary>
        /// Accepts only the digits 0 to 9. On any other character it shows a message and clears the
        /// whole box, not just that character. Clear raises TextChanged again with empty text,
        /// which passes with no message. A 0 is accepted here but refused by btnVincular.
        /// </summary>
        private void txbQtdDup_TextChanged(object sender, EventArgs e)
        {
            string valueOnly = txbQtdDup.Text;
            string realValue = string.Empty;
            for (int i = 0; i < valueOnly.Length; i++)
            {
                if (
                    valueOnly[i].ToString() == "0" || valueOnly[i].ToString() == "1" || valueOnly[i].ToString() == "2" ||
                    valueOnly[i].ToString() == "3" || valueOnly[i].ToString() == "4" || valueOnly[i].ToString() == "5" ||
                    valueOnly[i].ToString() == "6" || valueOnly[i].ToString() == "7" || valueOnly[i].ToString() == "8" ||
                    valueOnly[i].ToString() == "9")
                {
                    realValue += valueOnly[i].ToString();
                }
                else
                {
                    showMessage("Só é permitido informar números.", "Erro");
                    txbQtdDup.Clear();
                    return;
                }
            }
        }

        private void DacteInformation_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
