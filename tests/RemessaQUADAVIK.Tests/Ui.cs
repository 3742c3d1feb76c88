/*
 * Drives WinForms windows from the test thread and stands up a local update server and an
 * authenticating proxy. PumpUntil runs the message loop while polling a condition, and Answer uses
 * a Forms timer so that dialogs in their own modal loop are still found and answered. Protected
 * handlers are reached by reflection to raise the same events a user would. A free loopback port
 * from ClosedPortAddress feeds both the server and the proxy. All tests share Config.xml, the
 * executables and one message loop, so test parallelization is turned off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RemessaQUADAVIK.Tests
{
    /// <summary>
    /// Drives the programs' windows as a user would: pumps their message loop, and answers
    /// dialogs from a timer, so that it also acts inside a modal loop.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Pumps every 20 ms until done holds or time runs out, then returns done's final value so
        /// the caller can assert it. With a done that is always false, it just pumps for the given
        /// time.
        /// </summary>
        public static bool PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Calls answer once for each visible form whose type name is formTypeName.</summary>
        public static IDisposable Answer(string formTypeName, Action<Form> answer)
        {
            var seen = new HashSet<Form>();
            // A Forms timer ticks through whatever message loop is running, including the one
            // ShowDialog starts. The answer therefore runs while the code under test is blocked in
            // a dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The forms are copied first because answer may close one, which changes
                // OpenForms. The seen set keeps a form that stays visible over several ticks from
                // being answered twice.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == formTypeName && form.Visible && seen.Add(form))
                    {
                        answer(form);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too. A missing name throws on [0], and a wrong type throws
            // on the cast.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
        }

        /// <summary>Types text key by key; a key the control handles in KeyPress is dropped.</summary>
        public static void Type(TextBox box, string text)
        {
            // OnKeyPress is protected and raises KeyPress. A handler that sets Handled rejects the
            // key, so a digits-only box turns 1a: into 1.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char key in text)
            {
                var args = new KeyPressEventArgs(key);
                onKeyPress.Invoke(box, new object[] { args });
                if (!args.Handled)
                {
                    box.Text += key;
                }
            }
        }

        /// <summary>Types text into a grid cell and leaves it, as a user does.</summary>
        public static void Edit(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // Selecting all lets the new text replace the old, EndEdit commits it, and the pump
            // lets messages queued by the edit run before the caller checks.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            PumpUntil(() => false, 300);
        }

        public static void ClickCell(DataGridView grid, int row, string column)
        {
            MethodInfo onClick = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
            onClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        public static string ClosedPortAddress()
        {
            // Port 0 makes the system choose a free port. The listener stops at once, so the
            // address is both a server nothing answers on and a source of free ports.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/HotVersionShipment/";
        }
    }

    /// <summary>
    /// An update server of the test's own on 127.0.0.1, or on every address when it is named by host:
    /// answers each path with a status and body.
    /// </summary>
    sealed class TestServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public string Address { get; private set; }

        public TestServer(Func<string, Tuple<int, byte[]>> answer, string host = null)
        {
            // Drops the path and, when a host is given, binds to + so the host name is accepted on
            // any address. Address then puts the host name back in place of +.
            string prefix = Ui.ClosedPortAddress().Replace("HotVersionShipment/", "").Replace("127.0.0.1", host == null ? "127.0.0.1" : "+");
            this._listener.Prefixes.Add(prefix);
            this._listener.Start();
            this.Address = prefix.Replace("+", host) + "HotVersionShipment/";
            new Thread(() =>
            {
                while (this._listener.IsListening)
                {
                    try
                    {
                        // Blocks until a request arrives. Once Dispose closes the listener it
                        // throws, the catch swallows that, and the loop ends because IsListening
                        // is false.
                        HttpListenerContext context = this._listener.GetContext();
                        // Only the last path segment is recorded and passed to answer, so requests
                        // are matched by file name.
                        string name = Path.GetFileName(context.Request.Url.AbsolutePath);
                        lock (this.Requests) this.Requests.Add(name);
                        Tuple<int, byte[]> reply = answer(name);
                        context.Response.StatusCode = reply.Item1;
                        context.Response.OutputStream.Write(reply.Item2, 0, reply.Item2.Length);
                        context.Response.Close();
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            this._listener.Close();
        }
    }

    /// <summary>Debian's tinyproxy on 127.0.0.1, asking for user and password (BasicAuth); Log holds what it did.</summary>
    sealed class TinyProxy : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tinyproxy-" + Guid.NewGuid().ToString("N"));
        private readonly Process _process;
        public readonly int Port;

        public TinyProxy(string user, string password)
        {
            this.Port = new Uri(Ui.ClosedPortAddress()).Port;
            Directory.CreateDirectory(this._folder);
            string config = Path.Combine(this._folder, "tinyproxy.conf");
            // The proxy stays on loopback and requires the given user and password, and the Info
            // log holds the request lines the tests look for.
            File.WriteAllLines(config, new[]
            {
                "Port " + this.Port, "Listen 127.0.0.1", "Allow 127.0.0.1", "Timeout 30", "LogLevel Info",
                "LogFile \"" + Path.Combine(this._folder, "tinyproxy.log") + "\"", "BasicAuth " + user + " " + password
            });
            // -d keeps tinyproxy in the foreground, so this Process is the proxy itself and Kill
            // stops it.
            this._process = Process.Start(new ProcessStartInfo("tinyproxy", "-d -c \"" + config + "\"") { UseShellExecute = false });
            // Waits up to 20 seconds for a TCP connection to succeed, so the proxy is normally
            // ready before the constructor returns.
            Ui.PumpUntil(() =>
            {
                try
                {
                    using (new TcpClient("127.0.0.1", this.Port)) return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
        }

        public string Log
        {
            get { return File.ReadAllText(Path.Combine(this._folder, "tinyproxy.log")); }
        }

        public void Dispose()
        {
            this._process.Kill();
            this._process.WaitForExit();
            Directory.Delete(this._folder, true);
        }
    }
}
