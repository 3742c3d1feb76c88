extern alias updater;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using updater::RemessaQUADAVIKUpdate;
using Xunit;
using Encrypter = updater::RemessaQUADAVIK.GeneralEncrypter;
using MainSettings = RemessaQUADAVIK.Properties.Settings;

namespace RemessaQUADAVIK.Tests
{
    /// <summary>U1, U2, U5 and P1: both updates, against a server of the test's own.</summary>
    public partial class UpdaterTests
    {
        private static readonly string MainExe = Path.Combine(Directory, "RemessaQUADAVIK.exe");
        private static readonly string UpdaterExe = Path.Combine(Directory, "RemessaQUADAVIKUpdate.exe");
        private static readonly string FakeApp = Path.Combine(Directory, "FakeApp.exe");
        private static readonly string Started = Path.Combine(Directory, "started.txt");

        /// <summary>The server holds FakeApp, version 7.7.7.7, as both programs.</summary>
        private static Tuple<int, byte[]> Serve(string name)
        {
            // StartsWith matches both current_version.txt, asked by the updater, and
            // current_version_update.txt, asked by the main program.
            if (name.StartsWith("current_version")) return Tuple.Create(200, Encoding.UTF8.GetBytes("7.7.7.7"));
            if (name.EndsWith(".exe")) return Tuple.Create(200, File.ReadAllBytes(FakeApp));
            return Status(404);
        }

        /// <summary>Runs act with the program file set aside and puts it back afterwards.</summary>
        private static void WithProgramAside(string program, Action act, bool keep = false)
        {
            // The original bytes stay in memory. Unless keep is set, the file is deleted so the
            // update has to download it. The finally restores the file over whatever the test left
            // and removes started.txt, so the next wait for it starts clean.
            byte[] original = File.ReadAllBytes(program);
            if (!keep) File.Delete(program);
            try
            {
                act();
            }
            finally
            {
                File.Delete(program);
                File.WriteAllBytes(program, original);
                File.Delete(Started);
            }
        }

        private static UC Update(TestServer server)
        {
            PointAt(server.Address);
            using (var form = new RemessaUpdate())
            {
                form.Show();
                // The updater disposes its own form when done. Only after that is the started
                // program awaited and the config read.
                Assert.True(Ui.PumpUntil(() => form.IsDisposed));
            }
            Assert.True(Ui.PumpUntil(() => File.Exists(Started)));
            return UC.Load(ConfigPath);
        }

        [Fact]
        public void U1_Update_DownloadsTheNewVersion_SavesConfig_AndStartsIt()
        {
            WithProgramAside(MainExe, () =>
            {
                using (var server = new TestServer(Serve))
                {
                    UC config = Update(server);

                    // With no local program, the version file and then the program are fetched.
                    // The config ends up holding the version, today's date and no proxy, all
                    // encrypted.
                    Assert.Equal(new[] { "current_version.txt", "RemessaQUADAVIK.exe" }, server.Requests);
                    Assert.Equal(File.ReadAllBytes(FakeApp), File.ReadAllBytes(MainExe));
                    Assert.Equal("7.7.7.7", Encrypter.Decrypt(config.V));
                    Assert.Equal(DateTime.Now.ToShortDateString(), Encrypter.Decrypt(config.X));
                    Assert.Equal("False", Encrypter.Decrypt(config.HP));
                }
            });
        }

        /// <summary>The program can't be replaced while it runs (here: an immutable file).</summary>
        [Fact]
        public void U1_Update_AProgramThatCanNotBeReplaced_IsSaidOnce_AndTheUpdaterCloses()
        {
            WithProgramAside(MainExe, () =>
            {
                // chattr +i makes the file immutable, so the updater's write fails. keep is set so
                // the file exists to be locked.
                Process.Start("chattr", "+i \"" + MainExe + "\"").WaitForExit();
                try
                {
                    int messages = 0;
                    using (var server = new TestServer(Serve))
                    using (var form = new RemessaUpdate())
                    using (Ui.Answer("MessageBoxForm", box => { messages++; box.DialogResult = DialogResult.OK; }))
                    {
                        PointAt(server.Address);
                        form.Show();
                        Assert.True(Ui.PumpUntil(() => form.IsDisposed));
                        // One more second of pumping lets a second message appear before the count
                        // is checked.
                        Ui.PumpUntil(() => false, 1000);
                    }
                    Assert.Equal(1, messages);
                    Assert.False(File.Exists(Started));
                }
                finally
                {
                    // This runs before WithProgramAside's finally, which could not rewrite the
                    // file while it is immutable.
                    Process.Start("chattr", "-i \"" + MainExe + "\"").WaitForExit();
                }
            }, true);
        }

        [Fact]
        public void U2_UpToDate_DownloadsNothing_SavesConfig_AndStartsTheProgram()
        {
            WithProgramAside(MainExe, () =>
            {
                File.Copy(FakeApp, MainExe);
                using (var server = new TestServer(Serve))
                {
                    UC config = Update(server);

                    Assert.Equal(new[] { "current_version.txt" }, server.Requests);
                    Assert.Equal("7.7.7.7", Encrypter.Decrypt(config.V));
                }
            });
        }

        [Fact]
        public void P1_TheMainProgramReplacesTheUpdater_OnlyWhenItsVersionDiffers()
        {
            WithProgramAside(UpdaterExe, () =>
            {
                using (var server = new TestServer(Serve))
                {
                    MainSettings.Default["UpdateServerAddress"] = server.Address;
                    new PullRemessaQuadavikUpdate().Pull();
                    Assert.Equal(File.ReadAllBytes(FakeApp), File.ReadAllBytes(UpdaterExe));
                    Assert.Equal(new[] { "current_version_update.txt", "RemessaQUADAVIKUpdate.exe" }, server.Requests);

                    new PullRemessaQuadavikUpdate().Pull();
                    Assert.Equal(3, server.Requests.Count);
                }
            }, true);
        }

        /// <summary>Config.xml with a proxy saved, as Configurar Proxy leaves it.</summary>
        private static void SaveProxy(int port, string password)
        {
            // HP turns the proxy on, and PS holds address, port, user and password, each
            // encrypted.
            new UC
            {
                HP = Encrypter.Encrypt("True"),
                PS = new UC.UserConfigProxySettings
                {
                    A = Encrypter.Encrypt("127.0.0.1"),
                    P = Encrypter.Encrypt(port.ToString()),
                    U = Encrypter.Encrypt("usuario"),
                    W = Encrypter.Encrypt(password)
                }
            }.Save(ConfigPath);
        }

        [Fact]
        public void U5_AProxyPortOutOfRange_IsShown_AndTheBoxComesBack()
        {
            // 70000 is above 65535, the highest TCP port, so exactly one message must precede the
            // connection box.
            SaveProxy(70000, "segredo");
            PointAt(Ui.ClosedPortAddress());
            int messages = 0;
            bool answered = false;
            using (var form = new RemessaUpdate())
            using (Ui.Answer("MessageBoxForm", box => { messages++; box.DialogResult = DialogResult.OK; }))
            using (Ui.Answer("ConnectionMessageBoxForm", box => { answered = true; box.Close(); }))
            {
                form.Show();
                Assert.True(Ui.PumpUntil(() => answered));
            }
            Assert.Equal(1, messages);
        }

        /// <summary>The server is named by this machine's name: a loopback address never goes through a proxy.</summary>
        [Fact]
        public void U5_ThroughTheProxy_BothUpdatesGoThroughIt_AndARefusedPasswordBringsTheBoxBack()
        {
            using (var proxy = new TinyProxy("usuario", "segredo"))
            using (var server = new TestServer(Serve, Dns.GetHostName()))
            {
                // With the wrong password the proxy refuses, so the server records nothing and the
                // box comes back.
                SaveProxy(proxy.Port, "errada");
                PointAt(server.Address);
                bool answered = false;
                using (var form = new RemessaUpdate())
                using (Ui.Answer("ConnectionMessageBoxForm", box => { answered = true; box.Close(); }))
                {
                    form.Show();
                    Assert.True(Ui.PumpUntil(() => answered));
                }
                Assert.Empty(server.Requests);

                // Config.xml is the only place the proxy is set. With the right password both
                // programs are set aside and downloaded, and the log must show a full-URL request
                // line for each.
                SaveProxy(proxy.Port, "segredo");
                WithProgramAside(MainExe, () => Update(server));
                WithProgramAside(UpdaterExe, () =>
                {
                    MainSettings.Default["UpdateServerAddress"] = server.Address;
                    new PullRemessaQuadavikUpdate().Pull();
                });
                Assert.Equal(new[] { "current_version.txt", "RemessaQUADAVIK.exe", "current_version_update.txt", "RemessaQUADAVIKUpdate.exe" }, server.Requests);
                Assert.Contains("GET " + server.Address + "RemessaQUADAVIK.exe", proxy.Log);
                Assert.Contains("GET " + server.Address + "RemessaQUADAVIKUpdate.exe", proxy.Log);
            }
        }
    }
}
