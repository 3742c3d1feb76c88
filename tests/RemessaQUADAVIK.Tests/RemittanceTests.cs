/*
 * Checks remittance generation end to end, plus the helpers beneath it. Titles are typed straight
 * into grid cells and linked to DACTEs. Linking fills the static dictionaries and writes the CT-e
 * file into the generate folder's Dactes subfolder. btnGerarRemessa then builds the
 * 400-character-per-line file, zips it with the CT-es into the output folder and stores the
 * payers. Other tests call CNAB line building, subfolder handling and the zip helpers directly,
 * checking fixed positions and sequence numbers by substring.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using RemessaQUADAVIK.ImportacaoCNAB;
using Xunit;
using MainWindow = RemessaQUADAVIK.RemessaQUADAVIK;

namespace RemessaQUADAVIK.Tests
{
    public partial class MainWindowTests
    {
        /// <summary>
        /// Provides the generate root, the output folder and subfolder create and delete for these
        /// tests.
        /// </summary>
        private static readonly FileDirecotryManager Folders = new FileDirecotryManager();

        private void AddTitle(string documento, string cpfCnpj, string valor, string desconto)
        {
            // Values go straight into the cells, bypassing edit-time formatting, so they are given
            // already formatted; only document, CPF/CNPJ, value and discount vary.
            int row = this.Grid.Rows.Add();
            var values = new Dictionary<string, string>
            {
                { "colDocumento", documento }, { "colDataEmissao", "10/03/2026" }, { "colDataVencimento", "10/04/2026" },
                { "colValor", valor }, { "colDesconto", desconto }, { "colCPFCNPJ", cpfCnpj }, { "colNome", "Sacado " + documento },
                { "colEndereco", "Rua das Flores" }, { "colNumero", "10" }, { "colBairro", "Centro" }, { "colCidade", "São Paulo" },
                { "colUF", "SP" }, { "colCEP", "01310-100" }, { "colTelefone", "(11) 3333-4444" }, { "colEmail", "sacado@empresa.com" }
            };
            foreach (var value in values)
            {
                this.Grid.Rows[row].Cells[value.Key].Value = value.Value;
            }
        }

        /// <summary>Links the title to a DACTE whose CT-e file the import copied into Dactes.</summary>
        private void Link(int row, string key)
        {
            // Code row + 1 gets the DACTE list, the title is mapped to it, and the transporter
            // data is loaded into the row.
            MainWindow.ListaDacte.Add(row + 1, new List<DACTE> { new DACTE { nfe = key, NomeTransp = "Transportadora Alfa", FoneTransp = "1133334444" } });
            MainWindow.TitulosDactes.Add(row, row + 1);
            this.Window.CarregaDadosTranpDacte(row);
            // The CT-e file, named after its key, goes into the Dactes subfolder of the generate
            // root; from there it appears in the zip.
            string dactes = Folders.CreateSubDirectory(Folders.RootDiretoryGenerate(), @"\Dactes");
            File.WriteAllText(Path.Combine(dactes, key + ".xml"), CTe(key, "Transportadora Alfa", "10.00"));
        }

        /// <summary>
        /// Clicks btnGerarRemessa and waits until a message box has appeared, returning the
        /// captions of all boxes shown.
        /// </summary>
        private List<string> GenerateRemittance()
        {
            var messages = new List<string>();
            using (Ui.Answer("MessageBoxForm", box => { messages.Add(box.Text); box.Close(); }))
            {
                Ui.Click(this.Window, "btnGerarRemessa");
                Ui.PumpUntil(() => messages.Count > 0);
            }
            return messages;
        }

        [Fact]
        public void R1_Remittance_IsWrittenZippedWithTheCTesAndThePayersAreStored()
        {
            // Output files present before the run, so the new zip is found by difference.
            string[] before = System.IO.Directory.GetFiles(Folders.OutputDiretoryGenerate());
            this.AddTitle("DOC1", "111.444.777-35", "1.500,50", "");
            this.AddTitle("DOC2", "11.222.333/0001-81", "200", "10,5");
            this.AddTitle("DOC3", "529.982.247-25", "99,99", "");
            this.Link(0, Key1);
            this.Link(2, Key2);

            Assert.Equal(new[] { "Importante" }, this.GenerateRemittance());

            string zip = System.IO.Directory.GetFiles(Folders.OutputDiretoryGenerate()).Except(before).Single();
            Assert.Matches(@"REMESSA_\d{8}_\d{6}\.zip$", zip);
            // The generate root is left empty once the zip is written.
            Assert.Empty(System.IO.Directory.GetFileSystemEntries(Folders.RootDiretoryGenerate()));
            string[] lines;
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                // Entry names are normalized to forward slashes and sorted, so the two CT-es come
                // before the .txt named after the zip.
                string[] names = archive.Entries.Select(entry => entry.FullName.Replace('\\', '/')).OrderBy(n => n).ToArray();
                Assert.Equal(3, names.Length);
                Assert.Equal("Dactes/" + Key1 + ".xml", names[0]);
                Assert.Equal("Dactes/" + Key2 + ".xml", names[1]);
                Assert.Equal(Path.GetFileNameWithoutExtension(zip) + ".txt", names[2]);
                using (var reader = new StreamReader(archive.GetEntry(names[2]).Open()))
                {
                    lines = reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                }
            }
            File.Delete(zip);

            // First characters give the record order: header 0, DOC1 1, its auxiliary 4, DOC2 1,
            // DOC3 1, its auxiliary 4, trailer 9. Only linked titles get a 4 line.
            Assert.Equal("0141149", string.Concat(lines.Select(line => line[0])));
            Assert.All(lines, line => Assert.Equal(400, line.Length));
            // The last six characters of every line are a running sequence from 000001 to 000007.
            Assert.Equal(Enumerable.Range(1, 7).Select(n => n.ToString("000000")), lines.Select(line => line.Substring(394)));
            string first = lines[1];
            Assert.Equal("DOC1", first.Substring(37, 25).Trim());
            // 01, then the document padded to 10, then the due date as six digits.
            Assert.Equal("01DOC1      100426", first.Substring(108, 18));
            // The value 1.500,50 becomes 150050 cents, zero-padded to 13 digits.
            Assert.Equal("0000000150050", first.Substring(126, 13));
            Assert.Equal("01N100326", first.Substring(147, 9));
            // 01 precedes a CPF zero-padded to 14 digits, then the name; DOC2's CNPJ gets 02, as
            // lines[3] shows.
            Assert.Equal("0100011144477735Sacado DOC1", first.Substring(218, 27));
            Assert.Equal("01310100", first.Substring(326, 8));
            // DOC2's discount 10,5 becomes 1050 cents in 13 digits.
            Assert.Equal("0000000001050", lines[3].Substring(179, 13));
            Assert.Equal("02", lines[3].Substring(218, 2));
            string aux = lines[2];
            // The auxiliary line carries the linked key right after its 4, followed by fixed
            // fields.
            Assert.Equal(Key1 + "0101" + "000000123".PadRight(20) + "001", aux.Substring(1, 71));
            Assert.Equal("Rua das Flores", aux.Substring(108, 60).Trim());
            // UF, then CEP without its dash, then the phone digits padded to 14, then the email.
            Assert.Equal("SP01310100" + "1133334444".PadRight(14) + "sacado@empresa.com", aux.Substring(308, 50).TrimEnd());
            // Trailer: 9, blanks up to the sequence field, then sequence 7.
            Assert.Equal("9" + new string(' ', 393) + "000007", lines[6]);

            // The payers are in Sacados.xml, and a new window fills a row from it.
            using (var window = new MainWindow())
            {
                window.Show();
                // A new window loads all three stored payers, and DOC3's unformatted CPF fills its
                // name.
                Assert.Equal(3, DacteInformation.ListaBase.Count);
                window.dgvLista.Rows.Add();
                Ui.Edit(window.dgvLista, 0, "colCPFCNPJ", "52998224725");
                Assert.Equal("Sacado DOC3", window.dgvLista.Rows[0].Cells["colNome"].Value);
            }
        }

        [Fact]
        public void R2_InvalidTitles_ShowTheMessage_MarkTheCells_AndWriteNoFile()
        {
            string[] before = System.IO.Directory.GetFiles(Folders.OutputDiretoryGenerate());
            // DOC1's CPF differs from the valid one only in its last digit; DOC2 then loses its
            // due date.
            this.AddTitle("DOC1", "111.444.777-36", "100", "");
            this.AddTitle("DOC2", "111.444.777-35", "100", "");
            this.Grid.Rows[1].Cells["colDataVencimento"].Value = null;

            Assert.Equal(new[] { "Erro ao gerar remessa" }, this.GenerateRemittance());

            // Both bad cells turn yellow, IsValid stays false, and neither a new output file nor
            // Sacados.xml is written.
            Assert.False(MainWindow.IsValid);
            Assert.Equal(Color.Yellow, this.Grid.Rows[0].Cells["colCPFCNPJ"].Style.BackColor);
            Assert.Equal(Color.Yellow, this.Grid.Rows[1].Cells["colDataVencimento"].Style.BackColor);
            Assert.Equal(before, System.IO.Directory.GetFiles(Folders.OutputDiretoryGenerate()));
            Assert.False(File.Exists(SacadosPath));
        }

        [Fact]
        public void CNAB_AuxiliaryLinesTakeTheNextSequence_AndOverLongValuesShiftTheFields()
        {
            var cnab = new CNAB();
            cnab.SetHeader("140326");
            // This line passes a key as its last argument, so an auxiliary line follows it; the
            // next one passes an empty key and a 41-character name.
            cnab.SetBodyLine("01310", "100", "A", "010326", "010426", "A", "Rua", "01", "01", "11144477735", "Nome", "01", 2, "", "100", "Rua", "", "", "", "", "", "", "", "000000123", "100", Key1);
            cnab.SetBodyLine("01310", "100", "B", "010326", "010426", "B", "Rua", "01", "01", "11144477735", new string('N', 41), "01", 4, "", "100", "", "", "", "", "", "", "", "", "", "", "");
            cnab.SetFooter("5");
            string[] lines = cnab.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal("01REMESSA01COBRANCA       00000000000000000000BRADESCO                      237BRADESCO       140326", lines[0].Substring(0, 100));
            Assert.Equal("000001", lines[0].Substring(394));
            // The auxiliary line takes the next sequence number, 3, so line B gets 4 and the
            // footer 5.
            Assert.Equal(new[] { "000002", "000003" }, new[] { lines[1].Substring(394), lines[2].Substring(394) });
            Assert.StartsWith("4" + Key1, lines[2]);
            // The overlong name is not cut, so it shifts the later fields and the line grows to
            // 401 characters.
            Assert.Equal(401, lines[3].Length);
            Assert.Equal("9" + new string(' ', 393) + "000005", lines[4]);
        }

        [Fact]
        public void L2_Folders_ASubDirectoryIsCreatedAndDeletedUnderTheGivenRoot()
        {
            string sub = Path.Combine(Folders.OutputDiretoryGenerate(), "Sub");
            // A subfolder name with a leading backslash still lands directly under the given root.
            Folders.CreateSubDirectory(Folders.OutputDiretoryGenerate(), @"\Sub");
            Assert.True(System.IO.Directory.Exists(sub));
            Folders.DeleteSubDirectory(Folders.OutputDiretoryGenerate(), @"\Sub");
            Assert.False(System.IO.Directory.Exists(sub));
        }

        [Fact]
        public void L2_ZipHelpers_WriteAndExtractAgain()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Path.Combine(folder, "origem", "Dactes"));
            File.WriteAllText(Path.Combine(folder, "origem", "REMESSA.txt"), "linha");
            File.WriteAllText(Path.Combine(folder, "origem", "Dactes", "a.xml"), "<a/>");
            var manager = new FileManager();
            string zip = Path.Combine(folder, "remessa.zip");

            // Zips the origem tree, including its Dactes subfolder.
            manager.GenerateZIPFile(Path.Combine(folder, "origem"), zip);
            string extracted = manager.GeneratePachToExtract(folder);
            File.WriteAllText(Path.Combine(extracted, "antigo.txt"), "x");
            // A second call returns the same path and empties it, removing antigo.txt.
            Assert.Equal(extracted, manager.GeneratePachToExtract(folder));
            Assert.False(File.Exists(Path.Combine(extracted, "antigo.txt")));

            // Extraction recreates the file and the subfolder; an empty path or a non-zip file
            // returns false rather than throwing.
            Assert.True(manager.FileCompressExtractor(zip, extracted));
            Assert.Equal("linha", File.ReadAllText(Path.Combine(extracted, "REMESSA.txt")));
            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(extracted, "Dactes", "a.xml")));
            Assert.False(manager.FileCompressExtractor("", extracted));
            Assert.False(manager.FileCompressExtractor(Path.Combine(folder, "origem", "REMESSA.txt"), extracted));
            // Zipping to a path that already exists throws IOException.
            Assert.Throws<IOException>(() => manager.GenerateZIPFile(Path.Combine(folder, "origem"), zip));
            System.IO.Directory.Delete(folder, true);
        }
    }
}
