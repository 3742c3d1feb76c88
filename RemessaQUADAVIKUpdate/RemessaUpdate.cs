/*
 * Checks an update server for a different RemessaQUADAVIK.exe, replaces the local copy when the
 * version text differs, then launches it and closes. The Shown handler starts UpdateVersion on a
 * background thread, which calls DownloadFile, and every UI step from that thread is sent back to
 * the UI thread with Invoke. Network failures go to ProxyRequired, which shows the proxy group box
 * and a connection dialog. The answer to that dialog retries, opens the proxy settings, or
 * launches the app after a 30- and 90-day age check. Proxy settings, the server version and the
 * last-download date are kept in Config.xml through UC; they are loaded in the constructor and
 * rewritten by SaveConfigFile.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using System.Text;
using RemessaQUADAVIK;
using RemessaQUADAVIKUpdate.Properties;

namespace RemessaQUADAVIKUpdate
{
    public partial class RemessaUpdate : Form
    {
        /// <summary>
        /// Folder holding this updater, taken from the assembly's CodeBase file URI, with LocalPath
        /// turning it into a plain path; the target exe, the Temporary folder and Config.xml are
        /// all resolved against it.
        /// </summary>
        private static string APPLICATION_DIRECTORY = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        private const string CONFIG_FILE_NAME = "Config.xml";
        /// <summary>
        /// A new WebClient is created on every DownloadFile call, so AssignProxy must run after
        /// that creation to affect the requests.
        /// </summary>
        private WebClient _client;
        /// <summary>
        /// Set when a download fails. ProxyRequired only opens the connection dialog while it is
        /// true, and ShowConfirmationMessageBox clears it once the dialog closes.
        /// </summary>
        private bool _proxyOrConnectionError;
        /// <summary>
        /// Whether requests go through the proxy built from the text boxes; LoadConfigFile forces
        /// it false unless an address and a port are also present.
        /// </summary>
        private bool _hasProxyConfig;
        /// <summary>
        /// Short-date text of the last recorded download, in the current culture's format;
        /// ShowConfirmationMessageBox parses it back to count days without updates.
        /// </summary>
        private string _lastDownload;
        /// <summary>
        /// Version of the local exe: "v0" until the config's V value or the file's ProductVersion
        /// replaces it.
        /// </summary>
        private string _defaultVersion;
        /// <summary>
        /// Raw text of current_version.txt from the server, empty until the first successful
        /// request.
        /// </summary>
        private string _currentVersion;
        private UC _config;
        /// <summary>
        /// Rebuilt each time an update run starts: on Shown, on retry, after the proxy panel is
        /// saved, and after the 90-day message.
        /// </summary>
        private Thread _updateVersionThread;

        public RemessaUpdate()
        {
            // InitializeComponent must run before LoadConfigFile, which writes into the text boxes
            // and the check box that InitializeComponent creates.
            this.InitializeComponent();
            // ServicePointManager settings are process-wide, so this protocol set applies to every
            // later WebClient request, including those from the background thread.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            this._config = new UC();
            this._defaultVersion = "v0";
            this._currentVersion = String.Empty;
            this.LoadConfigFile();
        }

        private void RemessaUpdate_Shown(object sender, EventArgs e)
        {
            // Runs the check off the UI thread so the form keeps painting during downloads; as a
            // background thread it does not keep the process alive once the form closes.
            this._updateVersionThread = new Thread(new ThreadStart(this.UpdateVersion));
            this._updateVersionThread.IsBackground = true;
            this._updateVersionThread.Start();
        }

        /// <summary>
        /// Returns the new exe bytes when an update is needed and null otherwise. Before returning
        /// null it has already either launched the app or opened the proxy prompt through Invoke,
        /// so the caller only has to stop.
        /// </summary>
        private byte[] DownloadFile()
        {
            this._client = new WebClient();

            if (this._hasProxyConfig)
            {
                // Applied only when the saved settings ask for a proxy; otherwise WebClient keeps
                // its default proxy behaviour.
                this.AssignProxy();
            }

            try
            {
                // The server address setting is joined by plain concatenation, so it must end with
                // a separator for these file names to resolve.
                byte[] res = this._client.DownloadData(Settings.Default.UpdateServerAddress + "current_version.txt");

                this._currentVersion = Encoding.UTF8.GetString(res);

                string path = RemessaUpdate.APPLICATION_DIRECTORY + "\\RemessaQUADAVIK.exe";

                try
                {
                    // Throws when the exe is missing or unreadable. The empty catch then leaves
                    // _defaultVersion at the config value or "v0", and the File.Exists test below
                    // still forces a download.
                    var myFileVersion = FileVersionInfo.GetVersionInfo(path);
                    this._defaultVersion = myFileVersion.ProductVersion;
                }
                catch { }

                if (!this._currentVersion.Equals(this._defaultVersion) || !File.Exists(path))
                {
                    byte[] data = this._client.DownloadData(Settings.Default.UpdateServerAddress + "RemessaQUADAVIK.exe");
                    // Saving with true stamps today's date as the last download; the bytes are
                    // written to disk later by UpdateVersion.
                    this.SaveConfigFile(true);

                    return data;
                }
                else
                {
                    this.SaveConfigFile(false);

                    // Launching closes the form, and the null returned afterwards makes
                    // UpdateVersion exit without writing anything.
                    this.Invoke(new MethodInvoker(this.OpenRemessaQUADAVIK));
                }
            }
            catch (WebException webEx)
            {
                // Set before any branch so that ProxyRequired will open the connection dialog.
                this._proxyOrConnectionError = true;

                if (webEx.Status == WebExceptionStatus.ProtocolError && webEx.Response != null)
                {
                    if (webEx.Response is HttpWebResponse)
                    {
                        HttpStatusCode httpStatusCode = (webEx.Response as HttpWebResponse).StatusCode;

                        // HTTP 403, 401 and 407 are treated as proxy problems. Any other status,
                        // such as 404, falls out of the switch and reaches the launch call below.
                        switch (httpStatusCode)
                        {
                            case HttpStatusCode.Forbidden:
                                this.Invoke(new MethodInvoker(this.ProxyRequired));
                                return null;
                            case HttpStatusCode.Unauthorized:
                            case HttpStatusCode.ProxyAuthenticationRequired:
                                this.Invoke(new MethodInvoker(this.ProxyRequired));
                                return null;
                        }
                    }
                }
                else if (webEx.Status == WebExceptionStatus.ProxyNameResolutionFailure || webEx.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    // Name-resolution failures, for either the proxy host or the server, and
                    // refused connections below are also sent to the proxy prompt.
                    this.Invoke(new MethodInvoker(this.ProxyRequired));
                    return null;
                }
                else if (webEx.Status == WebExceptionStatus.ConnectFailure)
                {
                    this.Invoke(new MethodInvoker(this.ProxyRequired));
                    return null;
                }

                // Any other WebException, such as a timeout, skips the update and starts the
                // existing exe. Exceptions that are not WebExceptions are not caught here and
                // reach UpdateVersion.
                this.Invoke(new MethodInvoker(this.OpenRemessaQUADAVIK));
            }

            return null;
        }

        /// <summary>
        /// Thread para atualizar o sistema
        /// </summary>
        private void UpdateVersion()
        {
            // The download is first written to a Temporary subfolder. The exe in the application
            // folder is then deleted and rewritten from the same in-memory bytes, and finally the
            // subfolder is removed.
            string temporaryPath = RemessaUpdate.APPLICATION_DIRECTORY + "//Temporary";
            string fileName = "RemessaQUADAVIK.exe";
            string oldPath = RemessaUpdate.APPLICATION_DIRECTORY + "\\" + fileName;
            string newPath = temporaryPath + "\\" + fileName;

            try
            {
                byte[] data = null;

                try
                {
                    data = this.DownloadFile();
                }
                catch (Exception ex)
                {
                    // Receives non-web exceptions from DownloadFile, including anything thrown by
                    // AssignProxy, which runs before DownloadFile's try. They are shown and then
                    // handled as a connection problem.
                    MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                    this._proxyOrConnectionError = true;
                    this.Invoke(new MethodInvoker(this.ProxyRequired));
                }

                // Null means DownloadFile already launched the app or opened the proxy prompt, so
                // the launch at the end must be skipped.
                if (data == null)
                {
                    return;
                }

                try
                {
                    // Clears leftovers from an earlier run so the folder starts empty.
                    this.DeleteFiles(temporaryPath);

                    Directory.CreateDirectory(temporaryPath);

                    try
                    {
                        // FileMode.Create truncates any existing file of the same name.
                        using (var fs = new FileStream(newPath, FileMode.Create))
                        {
                            fs.Write(data, 0, data.Length);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                    }

                    try
                    {
                        // Deleting the current exe first turns a file that cannot be removed into
                        // an exception before the overwrite is tried.
                        if (File.Exists(RemessaUpdate.APPLICATION_DIRECTORY + "//" + fileName))
                        {
                            File.Delete(RemessaUpdate.APPLICATION_DIRECTORY + "//" + fileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Matched by type name. Only access denial aborts the update; other delete
                        // errors fall through to the overwrite attempt.
                        if (ex.GetType().Name == "UnauthorizedAccessException")
                        {
                            MessageBox.Show("Existem atualizações disponíveis, necessário fechar o Remessa Q'Prof em aberto.", "Erro ao atualizar Remessa Q'Prof", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Resetting the version before saving stores the installed version as
                            // V instead of the server's. Saving with false writes back the
                            // previous last-download date in place of the one DownloadFile
                            // stamped.
                            this._currentVersion = this._defaultVersion;

                            this.SaveConfigFile(false);

                            this.DeleteFiles(temporaryPath);

                            // Exits without launching; the return also skips the launch at the end
                            // of this method.
                            Application.Exit();
                            return;
                        }
                    }

                    try
                    {
                        // Writes the downloaded bytes straight into the application folder; the
                        // copy in Temporary is only deleted afterwards, never moved.
                        using (var fs = new FileStream(oldPath, FileMode.Create))
                        {
                            fs.Write(data, 0, data.Length);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                    }


                    this.DeleteFiles(temporaryPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
            }

            // Reached after a successful update and after every error handled above, so the app is
            // launched whatever happened to the replacement.
            this.Invoke(new MethodInvoker(this.OpenRemessaQUADAVIK));
        }

        /// <summary>
        /// Excluir arquivos temporários
        /// </summary>
        /// <param name="temporaryPath"></param>
        private void DeleteFiles(string temporaryPath)
        {
            // Deletes only the top-level files, then the folder itself. Directory.Delete is
            // non-recursive, so a leftover subfolder makes it throw, and that error is shown
            // rather than rethrown.
            if (Directory.Exists(temporaryPath))
            {
                foreach (string file in Directory.GetFiles(temporaryPath))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                    }
                }

                try
                {
                    Directory.Delete(temporaryPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r \r \n" + Convert.ToString(ex.InnerException));
                }
            }
        }

        /// <summary>
        /// Executa o Remessa QUADAVIK
        /// </summary>
        public void OpenRemessaQUADAVIK()
        {
            string filePath = Path.Combine(RemessaUpdate.APPLICATION_DIRECTORY, "RemessaQUADAVIK.exe");

            // When the exe is missing nothing is started, but the form still closes, which ends
            // Application.Run and with it the updater.
            if (File.Exists(filePath))
            {
                Process process = new Process();
                process.StartInfo.FileName = filePath;
                process.Start();
            }
            this.Close();
        }

        /// <summary>
        /// Always reached on the UI thread through Invoke. The group box is shown first; when the
        /// failure flag is set, ShowConfirmationMessageBox hides it again until the user picks
        /// ConfigureProxy.
        /// </summary>
        private void ProxyRequired()
        {
            this.proxyGB.Visible = true;

            if (this._proxyOrConnectionError)
            {
                this.ShowConfirmationMessageBox();
            }
        }

        private void ShowConfirmationMessageBox()
        {
            this.proxyGB.Visible = false;

            using (var confMsgBox = new ConnectionMessageBoxForm())
            {
                confMsgBox.ShowDialog();
                // Cleared after the dialog, so a later ProxyRequired call without a new failure
                // only shows the proxy panel.
                this._proxyOrConnectionError = false;

                switch (confMsgBox.SelectedOption)
                {
                    // Closing the dialog without a choice leaves the form open and idle, with the
                    // proxy panel hidden.
                    case ConnectionMessageBoxResult.None:
                        return;
                    case ConnectionMessageBoxResult.ConfigureProxy:
                        // Restores the labels without the required-field asterisks that
                        // saveBtn_Click may have added.
                        this.lblProxyAddress.Text = "Endereço:";
                        this.lblProxyPort.Text = "Porta:";
                        this.lblUser.Text = "Usuário:";
                        this.lblPassword.Text = "Senha:";
                        this.lblError.Visible = false;
                        this.proxyGB.Visible = true;

                        break;
                    case ConnectionMessageBoxResult.TryAgain:

                        this.proxyGB.Visible = false;

                        // The previous update thread is still blocked in Invoke until this method
                        // returns and then ends without further work, so the two never download at
                        // the same time.
                        this._updateVersionThread = new Thread(new ThreadStart(this.UpdateVersion));
                        this._updateVersionThread.IsBackground = true;
                        this._updateVersionThread.Start();

                        break;
                    case ConnectionMessageBoxResult.OpenApp:

                        // When no download date is recorded, the exe's creation date is used, or
                        // today if that lookup throws. The value is saved so later runs count from
                        // the same date.
                        if (String.IsNullOrEmpty(this._lastDownload))
                        {
                            try
                            {
                                // ToShortDateString here and DateTime.Parse below both use the
                                // current culture, so the stored text parses back only while that
                                // culture's date format stays the same.
                                this._lastDownload = File.GetCreationTime(RemessaUpdate.APPLICATION_DIRECTORY + "\\RemessaQUADAVIK.exe").ToShortDateString();
                            }
                            catch
                            {
                                this._lastDownload = DateTime.Now.ToShortDateString();
                            }

                            this.SaveConfigFile(false);
                        }

                        // Whole days elapsed. A last download 45 days ago gives 45, which shows
                        // the warning and then launches; 30 or fewer launches directly; 90 or more
                        // shows the stop message and retries the update instead of launching.
                        float days = (DateTime.Now - DateTime.Parse(this._lastDownload)).Days;

                        if (days > 30 && days < 90)
                        {
                            if (MessageBox.Show("ATENÇÃO! AO ATINGIR 90 DIAS SEM ATUALIZAÇÃO O USO DO REMESSA Q'PROF SERÁ INTERROMPIDO!\r\n"
                                                + "O Remessa Q'Prof está sem atualização automática há " + days + " dias.\r\n"
                                                + "        Possíveis causas:\r\n"
                                                + "        - Computador não conectado à internet\r\n"
                                                + "        - Bloqueio de proxy para o site: https://adm.example", "Remessa Q'Prof", MessageBoxButtons.OK, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
                            {
                                this.OpenRemessaQUADAVIK();
                            }
                        }
                        else if (days >= 90)
                        {
                            MessageBox.Show("ATENÇÃO! REMESSA Q'PROF INTERROMPIDO!\r\n"
                                            + "O Remessa Q'Prof está sem atualização automática há " + days + " dias.\r\n"
                                            + "        Possíveis causas:\r\n"
                                            + "        - Computador não conectado à internet\r\n"
                                            + "        - Bloqueio de proxy para o site: https://adm.example", "Remessa Q'Prof", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.proxyGB.Visible = false;

                            // Past 90 days the app is not started from this branch; it runs only
                            // when a later update attempt reaches a launch path.
                            this._updateVersionThread = new Thread(new ThreadStart(this.UpdateVersion));
                            this._updateVersionThread.IsBackground = true;
                            this._updateVersionThread.Start();
                        }
                        else
                        {
                            this.OpenRemessaQUADAVIK();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Must run after DownloadFile creates _client. The port text is converted with
        /// Convert.ToInt32, and credentials are attached even when user and password are empty.
        /// </summary>
        private void AssignProxy()
        {
            int port = 0;

            if (this.txbPort.Text != null)
            {
                port = Convert.ToInt32(this.txbPort.Text);
            }

            WebProxy webProxy = new WebProxy(this.txbAddress.Text, port);

            webProxy.Credentials = new NetworkCredential(this.txbUser.Text, this.txbPassword.Text);

            this._client.Proxy = webProxy;
        }

        /// <summary>
        /// Applies the proxy panel. Unchecked clears the proxy flag, and checked requires all four
        /// fields. Either valid case saves Config.xml and starts a new update thread; otherwise the
        /// labels get asterisks and lblError is shown.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            string address = this.txbAddress.Text;
            string port = this.txbPort.Text;
            string user = this.txbUser.Text;
            string password = this.txbPassword.Text;

            if (!this.cbUseProxyServer.Checked)
            {
                this.proxyGB.Visible = false;
                this._hasProxyConfig = false;
                // Saving with false keeps the stored last-download date, and the text box values
                // are still written even though the proxy is off.
                this.SaveConfigFile(false);

                this._updateVersionThread = new Thread(new ThreadStart(this.UpdateVersion));
                this._updateVersionThread.IsBackground = true;
                this._updateVersionThread.Start();
            }
            else if (!String.IsNullOrEmpty(address) && !String.IsNullOrEmpty(port) && !String.IsNullOrEmpty(user) && !String.IsNullOrEmpty(password))
            {
                this.proxyGB.Visible = false;
                this._hasProxyConfig = true;
                this.SaveConfigFile(false);

                this._updateVersionThread = new Thread(new ThreadStart(this.UpdateVersion));
                this._updateVersionThread.IsBackground = true;
                this._updateVersionThread.Start();
            }
            else
            {
                // Marks every field as required; ShowConfirmationMessageBox removes the marks when
                // the panel is reopened through ConfigureProxy.
                this.lblProxyAddress.Text = "Endereço: *";
                this.lblProxyPort.Text = "Porta: *";
                this.lblUser.Text = "Usuário: *";
                this.lblPassword.Text = "Senha: *";
                this.lblError.Visible = true;
            }
        }

        #region Config XML

        private string GetConfigFilePath()
        {
            return Path.Combine(RemessaUpdate.APPLICATION_DIRECTORY, RemessaUpdate.CONFIG_FILE_NAME);
        }

        /// <summary>
        /// Rebuilds every field of _config from the current state before writing, so no value from
        /// the older file survives on its own, and empty values are stored as null.
        /// </summary>
        private void SaveConfigFile(bool appDownloaded)
        {
            //Save encrypted config file
            this._config.V = String.IsNullOrEmpty(this._currentVersion) ? null : GeneralEncrypter.Encrypt(this._currentVersion);

            if (appDownloaded)
            {
                // True records today's date. False writes back _lastDownload, which becomes null
                // when it is empty.
                this._config.X = GeneralEncrypter.Encrypt(DateTime.Now.ToShortDateString());
            }
            else
            {
                this._config.X = String.IsNullOrEmpty(this._lastDownload) ? null : GeneralEncrypter.Encrypt(this._lastDownload);
            }

            // HP holds the flag's ToString text, "True" or "False", which LoadConfigFile converts
            // back with Convert.ToBoolean.
            this._config.HP = GeneralEncrypter.Encrypt(this._hasProxyConfig.ToString());
            this._config.PS.A = String.IsNullOrEmpty(this.txbAddress.Text) ? null : GeneralEncrypter.Encrypt(this.txbAddress.Text);
            this._config.PS.P = String.IsNullOrEmpty(this.txbPort.Text) ? null : GeneralEncrypter.Encrypt(this.txbPort.Text);
            this._config.PS.U = String.IsNullOrEmpty(this.txbUser.Text) ? null : GeneralEncrypter.Encrypt(this.txbUser.Text);
            this._config.PS.W = String.IsNullOrEmpty(this.txbPassword.Text) ? null : GeneralEncrypter.Encrypt(this.txbPassword.Text);

            string configFilePath = this.GetConfigFilePath();

            this._config.Save(configFilePath);
        }

        /// <summary>
        /// Runs from the constructor. A missing file leaves every default in place, while an
        /// existing file replaces _config entirely.
        /// </summary>
        private void LoadConfigFile()
        {
            string configFilePath = this.GetConfigFilePath();

            if (File.Exists(configFilePath))
            {
                //Load encrypted config file
                this._config = UC.Load(configFilePath);

                // Each value is decoded in its own try, so a missing or undecodable entry leaves
                // only that field at its default.
                try
                {
                    this.txbAddress.Text = GeneralEncrypter.Decrypt(this._config.PS.A);
                }
                catch { }
                try
                {
                    this.txbPort.Text = GeneralEncrypter.Decrypt(this._config.PS.P);
                }
                catch { }

                try
                {
                    this.txbUser.Text = GeneralEncrypter.Decrypt(this._config.PS.U);
                }
                catch { }
                try
                {
                    this.txbPassword.Text = GeneralEncrypter.Decrypt(this._config.PS.W);
                }
                catch { }

                try
                {
                    this._lastDownload = GeneralEncrypter.Decrypt(this._config.X);
                }
                catch { }

                try
                {
                    // This stored version is only a fallback: DownloadFile replaces it with the
                    // exe's ProductVersion whenever that can be read.
                    this._defaultVersion = GeneralEncrypter.Decrypt(this._config.V);
                }
                catch { }

                try
                {
                    this._hasProxyConfig = Convert.ToBoolean(GeneralEncrypter.Decrypt(this._config.HP));
                }
                catch { }

                // The proxy is switched on only when the flag, address and port are all present;
                // otherwise the flag is forced false so DownloadFile skips AssignProxy. A change
                // to Checked raises CheckedChanged, which enables or disables the text boxes.
                if (this._hasProxyConfig && !String.IsNullOrEmpty(this.txbAddress.Text) && !String.IsNullOrEmpty(this.txbPort.Text))
                {
                    this.cbUseProxyServer.Checked = true;
                }
                else
                {
                    this.cbUseProxyServer.Checked = false;
                    this._hasProxyConfig = false;
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the node or the attribute is missing, because the
        /// exception from the lookup is swallowed.
        /// </summary>
        private string GetAttrValue(XmlNode node, string attrName)
        {
            try
            {
                return node.Attributes[attrName].Value;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        private void txbPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits and control keys such as Backspace; any other key press is
            // marked handled and never reaches the text box.
            e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
        }

        private void cbUseProxyServer_CheckedChanged(object sender, EventArgs e)
        {
            // Only toggles whether the fields can be edited; whether the proxy is used is decided
            // in saveBtn_Click.
            if (this.cbUseProxyServer.Checked)
            {
                this.txbAddress.Enabled = true;
                this.txbPassword.Enabled = true;
                this.txbPort.Enabled = true;
                this.txbUser.Enabled = true;
            }
            else
            {
                this.txbAddress.Enabled = false;
                this.txbPassword.Enabled = false;
                this.txbPort.Enabled = false;
                this.txbUser.Enabled = false;
            }
        }
    }
}
