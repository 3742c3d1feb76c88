/*
 * Drives the main window through its controls in xUnit tests: formatting of title cells, importing
 * CT-e files and linking them to titles in the DacteInformation dialog, and filling payer cells
 * from Sacados.xml. The constructor empties the static title-to-code and code-to-DACTE
 * dictionaries and the generate folder before building and showing a fresh window, because those
 * outlive any one window. Dispose removes the window and Sacados.xml. Each dialog step is a
 * lambda, given to Ui.Answer with the form's type name, that clicks buttons or reads controls by
 * name. CTe, ChooseFiles and InDialog build the inputs and run one dialog round.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using MainWindow = RemessaQUADAVIK.RemessaQUADAVIK;

namespace RemessaQUADAVIK.Tests
{
    public partial class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Folder of the assembly that holds MainWindow, taken from its CodeBase URI; Sacados.xml
        /// is written and deleted at this path.
        /// </summary>
        public static readonly string Directory = Path.GetDirectoryName(new Uri(typeof(MainWindow).Assembly.CodeBase).LocalPath);
        public static readonly string SacadosPath = Path.Combine(Directory, "Sacados.xml");
        /// <summary>
        /// Two distinct 44-character keys, used both as the CTe Id suffix in generated XML and as
        /// the linked key values the grid must show.
        /// </summary>
        public const string Key1 = "35260312345678000199570010000001231000001234";
        public const string Key2 = "35260312345678000199570010000004561000004567";

        protected readonly MainWindow Window;
        /// <summary>
        /// The window's title grid; tests read and edit its cells by column name.
        /// </summary>
        protected DataGridView Grid { get { return this.Window.dgvLista; } }

        public MainWindowTests()
        {
            // These dictionaries are static, so without clearing them a new window would start
            // with the previous test's links.
            MainWindow.TitulosDactes.Clear();
            MainWindow.ListaDacte.Clear();
            var folders = new FileDirecotryManager();
            // Emptying the generate root also removes its Dactes subfolder, which the F5 test
            // depends on.
            folders.ClearDirectoryWithSub(folders.RootDiretoryGenerate());
            this.Window = new MainWindow();
            this.Window.Show();
        }

        public virtual void Dispose()
        {
            this.Window.Dispose();
            // Deletes any payer register a test wrote, so the next window starts with no stored
            // payers.
            File.Delete(SacadosPath);
        }

        /// <summary>
        /// Builds CT-e XML for the given key, emitter name and vRec value. It wraps the result in a
        /// cteProc envelope, or uses a bare CTe root when cteProc is false. The three ide blocks
        /// carry CFOPs 5353, 6353 and 5353, so the dialog's CFOP column can be checked for repeats.
        /// Tests cut parts out with Replace to make a file lack its vRec, vPrest or dhEmi.
        /// </summary>
        public static string CTe(string key, string name, string value, bool cteProc = true)
        {
            string infCte = "<infCte Id=\"CTe" + key + "\"><ide><CFOP>5353</CFOP><nCT>1</nCT><dhEmi>2026-03-10T10:00:00-03:00</dhEmi></ide>"
                + "<ide><CFOP>6353</CFOP></ide><ide><CFOP>5353</CFOP></ide><emit><xNome>" + name + "</xNome><enderEmit><fone>1133334444</fone></enderEmit></emit>"
                + "<vPrest><vRec>" + value + "</vRec></vPrest></infCte>";
            return cteProc
                ? "<cteProc xmlns=\"http://www.portalfiscal.inf.br/cte\"><CTe>" + infCte + "</CTe></cteProc>"
                : "<CTe xmlns=\"http://www.portalfiscal.inf.br/cte\">" + infCte + "</CTe>";
        }

        /// <summary>Picks the named files of folder in the program's own open-file dialog.</summary>
        public static IDisposable ChooseFiles(string folder, params string[] names)
        {
            return Ui.Answer("DialogForm", form =>
            {
                // The file-name box is the plain ComboBox, not a subclass, whose text is still
                // empty; the first Open moves into the folder.
                ComboBox fileName = form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "");
                Button open = form.Controls.OfType<Button>().First(b => b.Text == "Open");
                fileName.Text = folder;
                open.PerformClick();
                // Names are quoted and space-separated so one Open selects them all, e.g. a.xml
                // and b.xml become "a.xml" "b.xml".
                fileName.Text = string.Join(" ", names.Select(n => "\"" + n + "\""));
                open.PerformClick();
            });
        }

        /// <summary>
        /// A fresh window has 21 columns and only the grid's placeholder new row, with no titles.
        /// </summary>
        [Fact]
        public void M1_Start_ShowsLogoAndAnEmptyTitlesGrid()
        {
            Assert.Equal("Remessa QUADAVIK", this.Window.Text);
            Assert.NotNull(Ui.Find<PictureBox>(this.Window, "logoPB").Image);
            Assert.Equal(21, this.Grid.Columns.Count);
            Assert.Equal(1, this.Grid.Rows.Count);
            Assert.True(this.Grid.Rows[0].IsNewRow);
        }

        [Fact]
        public void M2_Titles_AreFormattedWhenLeft_AndABadValueKeepsItsText()
        {
            // Collects message-box captions: none are expected for good input, and one for each
            // rejected cell.
            var messages = new List<string>();
            using (Ui.Answer("MessageBoxForm", box => { messages.Add(box.Text); box.Close(); }))
            {
                this.Grid.Rows.Add();
                var typed = new Dictionary<string, string>
                {
                    { "colDataEmissao", "15032026" }, { "colCPFCNPJ", "11144477735" }, { "colCEP", "01310100" },
                    { "colUF", "sp" }, { "colTelefone", "1133334444" }, { "colCelular", "11999998888" }, { "colValor", "150,5" }
                };
                // Each typed value is formatted on its own cell. 11 CPF digits gain dots and a
                // dash, 8 CEP digits a dash, and UF is upper-cased. A 10-digit phone becomes (11)
                // 3333-4444 and an 11-digit mobile (11) 99999-8888, while 150,5 stays as typed.
                foreach (var cell in typed)
                {
                    Ui.Edit(this.Grid, 0, cell.Key, cell.Value);
                }

                DataGridViewCellCollection cells = this.Grid.Rows[0].Cells;
                Assert.Equal("15/03/2026", cells["colDataEmissao"].Value);
                Assert.Equal("111.444.777-35", cells["colCPFCNPJ"].Value);
                Assert.Equal("01310-100", cells["colCEP"].Value);
                Assert.Equal("SP", cells["colUF"].Value);
                Assert.Equal("(11) 3333-4444", cells["colTelefone"].Value);
                Assert.Equal("(11) 99999-8888", cells["colCelular"].Value);
                Assert.Equal("150,5", cells["colValor"].Value);
                Assert.Empty(messages);

                // A day of 32 and a seven-digit phone are rejected: each keeps its raw text,
                // raises a message box and puts the reason in the cell's tooltip.
                Ui.Edit(this.Grid, 0, "colDataVencimento", "32");
                Ui.Edit(this.Grid, 0, "colTelefone", "3333444");
                // The test waits until both message boxes have been seen before checking the
                // cells.
                Assert.True(Ui.PumpUntil(() => messages.Count == 2));
                Assert.Equal("32", cells["colDataVencimento"].Value);
                Assert.Equal("Dia Invalido", cells["colDataVencimento"].ToolTipText);
                Assert.Equal("3333444", cells["colTelefone"].Value);
                Assert.StartsWith("Telefone Inválido", cells["colTelefone"].ToolTipText);
            }
        }

        [Fact]
        public void M3_Dacte_ImportLinkWithCopiesReopenAndUnlink()
        {
            // A unique temp folder per run keeps these CT-e files apart from other runs; it is
            // deleted at the end.
            string folder = Path.Combine(Path.GetTempPath(), "ctes-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // Two importable CT-e files, one in a cteProc envelope and one bare, plus an NFe
            // document and a truncated CT-e that must not be linked.
            File.WriteAllText(Path.Combine(folder, "a.xml"), CTe(Key1, "Transportadora Alfa", "150.75"));
            File.WriteAllText(Path.Combine(folder, "b.xml"), CTe(Key2, "Transportes Beta", "49.25", false));
            File.WriteAllText(Path.Combine(folder, "nfe.xml"), "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe/></nfeProc>");
            File.WriteAllText(Path.Combine(folder, "broken.xml"), "<cteProc xmlns=\"http://www.portalfiscal.inf.br/cte\"><CTe>");
            this.Grid.Rows.Add();
            // Every copy the link creates must carry this document number.
            this.Grid.Rows[0].Cells["colDocumento"].Value = "123";

            var messages = new List<string>();
            string notImported = null, total = null, cfops = null;
            // The not-imported report box is read, copied with btnCopy and confirmed; other
            // message boxes are recorded by caption.
            using (Ui.Answer("MessageBoxForm", box => { messages.Add(box.Text); box.Close(); }))
            using (Ui.Answer("CustomMessageBox", box =>
            {
                notImported = Ui.Find<TextBox>(box, "txbMessage").Text;
                Ui.Click(box, "btnCopy");
                Ui.Click(box, "btnOk");
            }))
            using (ChooseFiles(folder, "a.xml", "nfe.xml", "b.xml", "broken.xml"))
            using (Ui.Answer("DacteInformation", dialog =>
            {
                // After import the lambda waits for the report, reads the total and CFOP list, and
                // asks for 3 copies before linking.
                Ui.Click(dialog, "btnImport");
                Ui.PumpUntil(() => notImported != null);
                var grid = Ui.Find<DataGridView>(dialog, "dgvModalDacte");
                total = Ui.Find<Label>(dialog, "totFaceValue").Text;
                cfops = Convert.ToString(grid.Rows[0].Cells["colCFOPs"].Value);
                Ui.Find<TextBox>(dialog, "txbQtdDup").Text = "3";
                Ui.Click(dialog, "btnVincular");
            }))
            {
                // The whole import-and-link round starts from a click on the title's colDacte
                // cell.
                Ui.ClickCell(this.Grid, 0, "colDacte");
            }

            Assert.True(this.Window.Enabled);
            // Only one box captioned Erro appears, and the report names broken.xml with its error.
            Assert.Equal(new[] { "Erro" }, messages);
            Assert.Contains("broken.xml - Erro: XML identificado como NFe inválida.", notImported);
            // The clipboard holds the report text with carriage returns removed.
            Assert.Equal(notImported.Replace("\r", "").Trim(), Clipboard.GetText().Trim());
            // The total face value is 150.75 + 49.25 = 200, shown as currency in the current
            // culture.
            Assert.Equal(200m.ToString("C"), total);
            // CFOPs 5353, 6353 and 5353 across the ide blocks collapse to one list without
            // repeats, in the order first seen.
            Assert.Equal("5353,6353", cfops);
            // Three linked title rows plus the grid's new-row placeholder.
            Assert.Equal(4, this.Grid.Rows.Count);
            for (int row = 0; row < 3; row++)
            {
                DataGridViewCellCollection cells = this.Grid.Rows[row].Cells;
                Assert.Equal("123", cells["colDocumento"].Value);
                Assert.Equal(Key1, cells["colChaveCTe"].Value);
                Assert.Equal("Transportadora Alfa", cells["colTransportadora"].Value);
                Assert.Equal("Vinculado", cells["colDacte"].Value);
                Assert.Equal(Color.LightGreen, cells["colDacte"].Style.BackColor);
            }
            // All three copies share one code, whose list holds only the two imported CT-es.
            Assert.Single(MainWindow.ListaDacte);
            Assert.Equal(2, MainWindow.ListaDacte[MainWindow.TitulosDactes[2]].Count);

            // Reopening a linked copy shows its DACTEs; Desvincular unlinks that title only.
            int shown = 0;
            // Reopening copy 1 lists its two CT-es. btnDesVincular unlinks only that title: its
            // mapping and key are cleared and its cell reverts to Vincular with no color, while
            // copy 2 keeps Key1.
            using (Ui.Answer("DacteInformation", dialog =>
            {
                shown = Ui.Find<DataGridView>(dialog, "dgvModalDacte").Rows.Count;
                Ui.Click(dialog, "btnDesVincular");
            }))
            {
                Ui.ClickCell(this.Grid, 1, "colDacte");
            }
            Assert.Equal(2, shown);
            Assert.True(this.Window.Enabled);
            Assert.False(MainWindow.TitulosDactes.ContainsKey(1));
            Assert.Null(this.Grid.Rows[1].Cells["colChaveCTe"].Value);
            Assert.Equal("Vincular", this.Grid.Rows[1].Cells["colDacte"].Value);
            Assert.Equal(Color.Empty, this.Grid.Rows[1].Cells["colDacte"].Style.BackColor);
            Assert.Equal(Key1, this.Grid.Rows[2].Cells["colChaveCTe"].Value);

            // Desvincular Tudo unlinks every title.
            using (Ui.Answer("DacteInformation", dialog => Ui.Click(dialog, "btnDesvincularALL")))
            {
                Ui.ClickCell(this.Grid, 0, "colDacte");
            }
            Assert.True(this.Window.Enabled);
            Assert.Empty(MainWindow.TitulosDactes);
            Assert.Empty(MainWindow.ListaDacte);
            Assert.Null(this.Grid.Rows[2].Cells["colChaveCTe"].Value);
            for (int row = 0; row < 3; row++)
            {
                Assert.Equal("Vincular", this.Grid.Rows[row].Cells["colDacte"].Value);
            }
            System.IO.Directory.Delete(folder, true);
        }

        /// <summary>Imports the files into title row's dialog, then acts in it; returns what the act threw.</summary>
        private Exception InDialog(int row, string folder, string[] files, Action<Form> act)
        {
            Exception error = null;
            // Any message box during the round is answered Yes.
            using (Ui.Answer("MessageBoxForm", box => box.DialogResult = DialogResult.Yes))
            using (ChooseFiles(folder, files))
            using (Ui.Answer("DacteInformation", dialog =>
            {
                // With no files the dialog simply reopens on the title's existing DACTEs.
                if (files.Length > 0) Ui.Click(dialog, "btnImport");
                // The act's exception is captured rather than thrown, so the dialog still gets
                // closed and the caller can assert on it.
                error = Record.Exception(() => act(dialog));
                // Closing a dialog the act left open lets the colDacte click return.
                if (dialog.Visible) dialog.Close();
            }))
            {
                Ui.ClickCell(this.Grid, row, "colDacte");
            }
            return error;
        }

        private static void Link(Form dialog)
        {
            // One copy only: the quantity box is set to 1 before btnVincular.
            Ui.Find<TextBox>(dialog, "txbQtdDup").Text = "1";
            Ui.Click(dialog, "btnVincular");
        }

        [Fact]
        public void M3_Dacte_CTesMissingValueOrDateAreImportedAndLinked_AndAFailedSaveKeepsTheList()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ctes-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // semvalor lacks vRec, semprestacao lacks the whole vPrest and semdata lacks dhEmi;
            // the last two share Key2.
            File.WriteAllText(Path.Combine(folder, "semvalor.xml"), CTe(Key1, "Alfa", "1").Replace("<vRec>1</vRec>", ""));
            File.WriteAllText(Path.Combine(folder, "semprestacao.xml"), CTe(Key2, "Beta", "2").Replace("<vPrest><vRec>2</vRec></vPrest>", ""));
            File.WriteAllText(Path.Combine(folder, "semdata.xml"), CTe(Key2, "Gama", "3").Replace("<dhEmi>2026-03-10T10:00:00-03:00</dhEmi>", ""));
            this.Grid.Rows.Add();

            // All three files go through one import-and-link round with no exception escaping the
            // act.
            Assert.Null(this.InDialog(0, folder, new[] { "semvalor.xml", "semprestacao.xml", "semdata.xml" }, Link));
            List<DACTE> linked = MainWindow.ListaDacte[MainWindow.TitulosDactes[0]];
            // Only Alfa and Gama end up linked, in that order, and the CT-e without vRec gets a
            // face value of 0.
            Assert.Equal(new[] { "Alfa", "Gama" }, linked.Select(d => d.NomeTransp));
            Assert.Equal(0, linked[0].faceValue);

            // Reopened, the DACTE without a date shows none. A date that can't be read fails the save,
            // and the list keeps its DACTEs.
            object noDate = null;
            // The second round reopens the dialog without importing.
            Assert.Null(this.InDialog(0, folder, new string[0], dialog =>
            {
                DataGridView grid = Ui.Find<DataGridView>(dialog, "dgvModalDacte");
                noDate = grid.Rows[1].Cells["colDataEmissao"].Value;
                // A day that doesn't exist in its month can't be read, so btnSalvar fails.
                // InDialog still returns null, and the list keeps both DACTEs.
                grid.Rows[0].Cells["colDataEmissao"].Value = "31/02/2026";
                Ui.Click(dialog, "btnSalvar");
            }));
            Assert.Equal("", noDate);
            Assert.Equal(2, MainWindow.ListaDacte[MainWindow.TitulosDactes[0]].Count);
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void M3_Dacte_LinkingAfterAnUnlinkTakesAFreeCode()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ctes-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.xml"), CTe(Key1, "Alfa", "1"));
            this.Grid.Rows.Add();
            this.Grid.Rows.Add();

            // Rows 0 and 1 each get a code. Unlinking row 0 frees its code, and relinking row 0
            // must pick one that row 1 doesn't hold, leaving two distinct entries.
            Assert.Null(this.InDialog(0, folder, new[] { "a.xml" }, Link));
            Assert.Null(this.InDialog(1, folder, new[] { "a.xml" }, Link));
            Assert.Null(this.InDialog(0, folder, new string[0], dialog => Ui.Click(dialog, "btnDesVincular")));
            Assert.Null(this.InDialog(0, folder, new[] { "a.xml" }, Link));
            Assert.Equal(2, MainWindow.ListaDacte.Count);
            Assert.NotEqual(MainWindow.TitulosDactes[0], MainWindow.TitulosDactes[1]);
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void M3_Dacte_F5ClearsTheTableWhenTheDactesFolderIsMissing()
        {
            // The constructor emptied RemessaGenerate: its Dactes folder is missing, as in a fresh bin/.
            this.Grid.Rows.Add();

            int rows = 0;
            object left = null;
            Exception error = null;
            // Any message box during the round is answered Yes.
            using (Ui.Answer("MessageBoxForm", box => box.DialogResult = DialogResult.Yes))
            using (Ui.Answer("DacteInformation", dialog =>
            {
                var grid = Ui.Find<DataGridView>(dialog, "dgvModalDacte");
                // A value is placed in the first colNFe cell so the reset can be seen.
                grid.Rows[0].Cells["colNFe"].Value = Key1;
                // OnKeyUp is protected on Control, so reflection is used to deliver an F5 key-up
                // to the dialog.
                MethodInfo onKeyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
                error = Record.Exception(() => onKeyUp.Invoke(dialog, new object[] { new KeyEventArgs(Keys.F5) }));
                rows = grid.Rows.Count;
                left = grid.Rows[0].Cells["colNFe"].Value;
                Ui.Click(dialog, "btnSair");
            }))
            {
                Ui.ClickCell(this.Grid, 0, "colDacte");
            }

            // F5 must not throw with the Dactes folder missing, and it leaves one row with colNFe
            // emptied.
            Assert.Null(error);
            Assert.Equal(1, rows);
            Assert.Null(left);
        }

        [Fact]
        public void M4_Payers_AKnownCPFCNPJFillsThePayerCells()
        {
            // A one-payer register is serialized to Sacados.xml; a second window is built after
            // the file exists, because the constructor's window was created before it.
            var register = new ListaBaseXML();
            register.Add(new Sacados { Ind = "111.444.777-35", Nom = "Fulano de Tal", End = "Rua A", NroEnd = "10", Bai = "Centro", Cid = "São Paulo", Uf = "SP", Cep = "01310-100", Tel = "(11) 3333-4444", Cel = "(11) 99999-8888", Mail = "fulano@empresa.com" });
            using (var writer = new StreamWriter(SacadosPath))
            {
                new XmlSerializer(typeof(ListaBaseXML)).Serialize(writer, register);
            }

            using (var window = new MainWindow())
            {
                window.Show();
                window.dgvLista.Rows.Add();
                window.dgvLista.Rows.Add();
                // The unformatted CPF matches the stored, formatted Ind and fills the payer cells;
                // a CNPJ not in the register leaves colNome null.
                Ui.Edit(window.dgvLista, 0, "colCPFCNPJ", "11144477735");
                Ui.Edit(window.dgvLista, 1, "colCPFCNPJ", "11222333000181");

                DataGridViewCellCollection known = window.dgvLista.Rows[0].Cells;
                Assert.Equal("Fulano de Tal", known["colNome"].Value);
                Assert.Equal("Centro", known["colBairro"].Value);
                Assert.Equal("SP", known["colUF"].Value);
                Assert.Equal("fulano@empresa.com", known["colEmail"].Value);
                Assert.Null(window.dgvLista.Rows[1].Cells["colNome"].Value);
            }
        }
    }
}
