/*
 * Covers the updater's own screens: its start, the connection box that appears when the version
 * can't be fetched, opening the program by the age of the last download, and the proxy form. The
 * tests here point the updater at a server answering 403 or at a port nothing listens on, so the
 * box is sure to appear. Ui.Answer then clicks one of its buttons or closes it. Config.xml is the
 * only state carried from one form to the next.
 */
extern alias updater;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using updater::RemessaQUADAVIKUpdate;
using Xunit;
using Encrypter = updater::RemessaQUADAVIK.GeneralEncrypter;
using UpdaterSettings = updater::RemessaQUADAVIKUpdate.Properties.Settings;

namespace RemessaQUADAVIK.Tests
{
    public partial class UpdaterTests : IDisposable
    {
        /// <summary>
        /// CodeBase is a URI, so LocalPath turns it into the folder that holds the executables and
        /// Config.xml.
        /// </summary>
        private static readonly string Directory = Path.GetDirectoryName(new Uri(typeof(RemessaUpdate).Assembly.CodeBase).LocalPath);
        private static readonly string ConfigPath = Path.Combine(Directory, "Config.xml");

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts and ends without
        /// Config.xml.
        /// </summary>
        public UpdaterTests()
        {
            File.Delete(ConfigPath);
        }

        public void Dispose()
        {
            File.Delete(ConfigPath);
        }

        private static void PointAt(string address)
        {
            // Sets the address in memory for this process only; the tests call this before the
            // form makes its request.
            UpdaterSettings.Default["UpdateServerAddress"] = address;
        }

        private static Tuple<int, byte[]> Status(int status)
        {
            return Tuple.Create(status, new byte[0]);
        }

        [Fact]
        public void U0_Start_ShowsLogoAndAsksTheServerForTheVersion()
        {
            bool answered = false;
            using (var server = new TestServer(name => Status(403)))
            using (var form = new RemessaUpdate())
            using (Ui.Answer("ConnectionMessageBoxForm", box => { answered = true; box.Close(); }))
            {
                PointAt(server.Address);
                form.Show();

                Assert.False(ServicePointManager.SecurityProtocol.HasFlag(SecurityProtocolType.Ssl3));
                Assert.NotNull(Ui.Find<PictureBox>(form, "logoPB").Image);
                Assert.NotNull(Ui.Find<PictureBox>(form, "loadingPB").Image);
                // The 403 counts as no connection, so the box appears after exactly one request.
                Assert.True(Ui.PumpUntil(() => answered));
                Assert.Equal(new[] { "current_version.txt" }, server.Requests);
            }
        }

        [Fact]
        public void U3_NoConnection_ShowsTheBox_TryAgain_ThenConfigureProxy()
        {
            int boxes = 0;
            using (var server = new TestServer(name => Status(403)))
            using (var form = new RemessaUpdate())
            using (Ui.Answer("ConnectionMessageBoxForm", box =>
            {
                boxes++;
                if (boxes == 1)
                {
                    // Pointing at the closed port before Try again makes the retry fail without
                    // reaching the server, which is why the server records a single request.
                    PointAt(Ui.ClosedPortAddress());
                }
                Ui.Click(box, boxes == 1 ? "btnTryAgain" : "btnConfigureProxy");
            }))
            {
                PointAt(server.Address);
                form.Show();

                Assert.True(Ui.PumpUntil(() => Ui.Find<GroupBox>(form, "proxyGB").Visible));
                Assert.Equal(2, boxes);
                Assert.Single(server.Requests);
            }
        }

        /// <summary>Abrir with the last download daysAgo; returns the warnings shown and whether the updater closed.</summary>
        private static Tuple<int, bool> OpenApp(int daysAgo)
        {
            // Only the last download date is saved, and the address is a closed port, so the box
            // appears and its first showing gets btnOpenApp. A second box means the updater stayed
            // and retried.
            new UC { X = Encrypter.Encrypt(DateTime.Now.AddDays(-daysAgo).ToShortDateString()) }.Save(ConfigPath);
            PointAt(Ui.ClosedPortAddress());
            int boxes = 0, warnings = 0;
            using (var form = new RemessaUpdate())
            using (Ui.Answer("MessageBoxForm", warning => { warnings++; warning.DialogResult = DialogResult.OK; }))
            using (Ui.Answer("ConnectionMessageBoxForm", box =>
            {
                boxes++;
                if (boxes == 1) Ui.Click(box, "btnOpenApp"); else box.Close();
            }))
            {
                form.Show();
                // Waits without asserting, so the returned pair tells whether the updater closed
                // or the box came back.
                Ui.PumpUntil(() => form.IsDisposed || boxes == 2);
                return Tuple.Create(warnings, form.IsDisposed);
            }
        }

        [Fact]
        public void U3_OpenApp_FollowsTheDaysSinceTheLastDownload()
        {
            string app = Path.Combine(Directory, "RemessaQUADAVIK.exe");
            string aside = app + ".aside";
            if (File.Exists(app)) File.Move(app, aside);
            try
            {
                // Ten days gives no warning and closes. Forty gives one warning and still closes.
                Assert.Equal(Tuple.Create(0, true), OpenApp(10));
                Assert.Equal(Tuple.Create(1, true), OpenApp(40));
                // From 90 days on it warns, refuses to open and tries the update again.
                Assert.Equal(Tuple.Create(1, false), OpenApp(95));
            }
            finally
            {
                if (File.Exists(aside)) File.Move(aside, app);
            }
        }

        [Fact]
        public void U4_ProxySettings_AreRequired_SavedEncrypted_AndReadBack()
        {
            PointAt(Ui.ClosedPortAddress());
            int boxes = 0;
            using (var form = new RemessaUpdate())
            using (Ui.Answer("ConnectionMessageBoxForm", box =>
            {
                boxes++;
                if (boxes == 1) Ui.Click(box, "btnConfigureProxy"); else box.Close();
            }))
            {
                form.Show();
                Assert.True(Ui.PumpUntil(() => Ui.Find<GroupBox>(form, "proxyGB").Visible));

                var useProxy = Ui.Find<CheckBox>(form, "cbUseProxyServer");
                var port = Ui.Find<TextBox>(form, "txbPort");
                Assert.False(port.Enabled);
                useProxy.Checked = true;
                Assert.True(port.Enabled);

                Ui.Type(Ui.Find<TextBox>(form, "txbAddress"), "127.0.0.1");
                // The port box keeps only the digit.
                Ui.Type(port, "1a:");
                Assert.Equal("1", port.Text);
                Ui.Type(Ui.Find<TextBox>(form, "txbUser"), "usuario");
                // Saving without a password marks both labels with an asterisk, shows the error
                // and writes nothing.
                Ui.Click(form, "saveBtn");
                Assert.Equal("Senha: *", Ui.Find<Label>(form, "lblPassword").Text);
                Assert.Equal("Endereço: *", Ui.Find<Label>(form, "lblProxyAddress").Text);
                Assert.True(Ui.Find<Label>(form, "lblError").Visible);
                Assert.False(File.Exists(ConfigPath));

                Ui.Type(Ui.Find<TextBox>(form, "txbPassword"), "segredo");
                Ui.Click(form, "saveBtn");
                // The retry fails again (nothing listens on the server's port): the box comes back.
                Assert.True(Ui.PumpUntil(() => boxes == 2));

                // Neither the password nor the address appears in plain text, yet decrypting
                // returns them.
                string saved = File.ReadAllText(ConfigPath);
                Assert.DoesNotContain("segredo", saved);
                Assert.DoesNotContain("127.0.0.1", saved);
                UC config = UC.Load(ConfigPath);
                Assert.Equal("True", Encrypter.Decrypt(config.HP));
                Assert.Equal("segredo", Encrypter.Decrypt(config.PS.W));
            }

            using (var again = new RemessaUpdate())
            {
                // A new form fills the proxy fields from Config.xml before it is shown.
                Assert.True(Ui.Find<CheckBox>(again, "cbUseProxyServer").Checked);
                Assert.Equal("127.0.0.1", Ui.Find<TextBox>(again, "txbAddress").Text);
                Assert.Equal("usuario", Ui.Find<TextBox>(again, "txbUser").Text);

                int boxes2 = 0;
                using (Ui.Answer("ConnectionMessageBoxForm", box => { boxes2++; box.Close(); }))
                {
                    again.Show();
                    Assert.True(Ui.PumpUntil(() => boxes2 == 1));
                    // Unchecking and saving retries, which brings the box back and stores HP as
                    // False.
                    Ui.Find<CheckBox>(again, "cbUseProxyServer").Checked = false;
                    Ui.Find<GroupBox>(again, "proxyGB").Visible = true;
                    Ui.Click(again, "saveBtn");
                    Assert.True(Ui.PumpUntil(() => boxes2 == 2));
                }
                Assert.Equal("False", Encrypter.Decrypt(UC.Load(ConfigPath).HP));
            }
        }
    }
}
