/*
 * Fetches the update executable from the configured update server and puts it in the application's
 * directory, but only when the server's version text differs from the local file's product version
 * or the local file is absent. Pull drives the flow, and DownloadFile does the network work.
 * LoadConfigFile reads Config.xml, decrypts the proxy settings with GeneralEncrypter.Decrypt and
 * stores them in fields. AssignProxy and DownloadFile then read those fields, so LoadConfigFile
 * must run first on the same instance. When bytes come back, Pull writes them to a temporary
 * folder and over the local executable, clearing that folder before and after.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using RemessaQUADAVIK.Properties;

namespace RemessaQUADAVIK
{
    public class PullRemessaQuadavikUpdate
    {
        private const string CONFIG_FILE_NAME = "Config.xml";

        /// <summary>
        /// Resolved once per process from the executing assembly's CodeBase URI, converted to a
        /// local file path.
        /// </summary>
        private static string APPLICATION_DIRECTORY = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

        #region Attributes

        /// <summary>
        /// A new client is created on each DownloadFile call; AssignProxy sets its proxy, so the
        /// client must exist before that call.
        /// </summary>
        private WebClient _client;
        /// <summary>
        /// Determina se na configuração foi informado proxy
        /// </summary>
        private bool _hasProxyConfig;
        /// <summary>
        /// Recebe o valor de endereço do proxy
        /// </summary>
        private string _address;
        /// <summary>
        /// Recebe o valor da porta do proxy
        /// </summary>
        private string _port;
        /// <summary>
        /// Recebe o valor de usuario do proxy
        /// </summary>
        private string _user;
        /// <summary>
        /// Recebe o valor da senha do proxy
        /// </summary>
        private string _password;
        /// <summary>
        /// Versão do arquivo local
        /// </summary>
        private string _defaultVersion;
        /// <summary>
        /// Versão disponivel para download
        /// </summary>
        private string _currentVersion;
        /// <summary>
        /// Objeto com os parametros de configuração do usuario
        /// </summary>
        private UC _config;

        #endregion

        #region Public

        /// <summary>
        /// Executa o metodo para atualização da "Hot Version"
        /// </summary>
        public void Pull()
        {
            // The outer catch discards every exception, so Pull never reports a failed write or
            // delete to its caller.
            try
            {
                string temporaryPath = APPLICATION_DIRECTORY + "//Temporary";

                string exeFileName = "RemessaQUADAVIKUpdate.exe";
                string destinationExeFilePath = APPLICATION_DIRECTORY + "\\" + exeFileName;
                string originExeFilePath = temporaryPath + "\\" + exeFileName;

                byte[] file = null;

                // Network or configuration errors thrown by the download are swallowed here and
                // leave file null, which ends Pull with nothing changed on disk.
                try
                {
                    // 1º Download do arquivo
                    file = DownloadFile();
                }
                catch { }

                // 2º validação do download
                if (file == null)
                {
                    // Null means either the versions matched with the executable present, or the
                    // download threw.
                    return;
                }

                //3º Limpeza do da pasta TMP por garantia
                DeleteFiles(temporaryPath);
                //4º Cria novamente pasta TMP
                Directory.CreateDirectory(temporaryPath);

                //5º Grava arquivo no TMP
                using (var fs = new FileStream(originExeFilePath, FileMode.Create))
                {
                    // The temporary copy is written from the downloaded bytes in memory.
                    fs.Write(file, 0, file.Length);
                }

                //6º Limpa o arquivo antigo
                if (File.Exists(APPLICATION_DIRECTORY + "//" + exeFileName))
                {
                    // The old executable is removed before the new one is written.
                    File.Delete(APPLICATION_DIRECTORY + "//" + exeFileName);
                }

                //7º Atualização do aquivo direção em APPLICATION_DIRECTORY
                using (var fs2 = new FileStream(destinationExeFilePath, FileMode.Create))
                {
                    // The same in-memory bytes are written again; the temporary file is not
                    // copied.
                    fs2.Write(file, 0, file.Length);
                }

                //8º Limpeza do da pasta TMP por garantia
                DeleteFiles(temporaryPath);
            }
            catch { }
        }

        #endregion Public

        #region Privates

        /// <summary>
        /// Faz o download do proprio arquivo e retorna em bytes.
        /// </summary>
        /// <returns></returns>
        private byte[] DownloadFile()
        {
            _client = new WebClient();

            LoadConfigFile();
            if (_hasProxyConfig)
            {
                AssignProxy();
            }

            // The server address setting is concatenated directly with the file name, so it must
            // end with a path separator.
            byte[] versionDownload = _client.DownloadData(Settings.Default.UpdateServerAddress + "current_version_update.txt");

            // The whole response body becomes the version, including any trailing newline, because
            // the comparison below is exact string equality.
            _currentVersion = Encoding.UTF8.GetString(versionDownload);

            string exeFileName = "RemessaQUADAVIKUpdate.exe";
            string exeFileOriginPath = APPLICATION_DIRECTORY + "\\" + exeFileName;
            // If the local file is missing or unreadable, _defaultVersion keeps its previous
            // value, which is null on a fresh instance.
            try
            {
                var fi = FileVersionInfo.GetVersionInfo(exeFileOriginPath);
                _defaultVersion = fi.ProductVersion;
            }
            catch
            {

            }

            if (!_currentVersion.Equals(_defaultVersion) || !File.Exists(exeFileOriginPath))
            {
                return _client.DownloadData(Settings.Default.UpdateServerAddress + "RemessaQUADAVIKUpdate.exe");
            }

            return null;
        }

        /// <summary>
        /// Limpar todos os arquivos em um diretorio temporario
        /// </summary>
        /// <param name="temporaryPath"></param>
        private void DeleteFiles(string temporaryPath)
        {
            // Only top-level files are deleted. A remaining subfolder makes the non-recursive
            // Directory.Delete throw, and Pull's catch absorbs that.
            if (Directory.Exists(temporaryPath))
            {
                string[] files = Directory.GetFiles(temporaryPath);

                foreach (string file in files)
                {
                    File.Delete(file);
                }

                Directory.Delete(temporaryPath);
            }
        }

        /// <summary>
        /// Atribuir os parametros de proxy ao cliente
        /// </summary>
        private void AssignProxy()
        {
            #region ParamsCriptografed
            // Port stays 0 when no port was loaded. Non-numeric text makes Convert.ToInt32 throw,
            // which leaves DownloadFile and reaches Pull's inner catch.
            int port = 0;

            if (_port != null)
            {
                port = Convert.ToInt32(_port);
            }
            #endregion

            // Credentials are attached even when user and password are null.
            _client.Proxy = new WebProxy(_address, port)
            {
                Credentials = new NetworkCredential(_user, _password)
            };
        }

        private string GetConfigFilePath()
        {
            return Path.Combine(APPLICATION_DIRECTORY, CONFIG_FILE_NAME);
        }

        private void LoadConfigFile()
        {
            var configFilePath = GetConfigFilePath();

            // Without a config file the fields keep their previous values; on a fresh instance
            // _hasProxyConfig is false, so no proxy is used.
            if (File.Exists(configFilePath))
            {
                _config = UC.Load(configFilePath);

                #region AddressProxy
                // Each setting is decrypted on its own, so one failure leaves only that field
                // unchanged while the others still load.
                try
                {
                    _address = GeneralEncrypter.Decrypt(_config.PS.A);
                }
                catch
                {
                }
                #endregion

                #region PortProxy
                try
                {
                    _port = GeneralEncrypter.Decrypt(_config.PS.P);
                }
                catch
                {
                }
                #endregion

                #region UserProxy
                try
                {
                    _user = GeneralEncrypter.Decrypt(_config.PS.U);
                }
                catch
                {
                }
                #endregion

                #region PassProxy
                try
                {
                    _password = GeneralEncrypter.Decrypt(_config.PS.W);
                }
                catch
                {
                }
                #endregion

                #region HasProxyConfig
                try
                {
                    // HP decrypts to text parsed as a boolean, such as True; text that cannot be
                    // parsed leaves the flag as it was.
                    _hasProxyConfig = Convert.ToBoolean(GeneralEncrypter.Decrypt(_config.HP));
                }
                catch
                {
                }
                #endregion

                // The proxy is used only when the flag is set and both address and port are
                // non-empty; user and password may be empty.
                if (_hasProxyConfig && !String.IsNullOrEmpty(_address) && !String.IsNullOrEmpty(_port))
                {
                    _hasProxyConfig = true;
                }
                else
                {
                    _hasProxyConfig = false;
                }
            }
        }

        #endregion

        #region Classes objects

        /// <summary>
        /// This is the XML shape of Config.xml read by Load, where PS and HP hold encrypted strings
        /// that LoadConfigFile decrypts.
        /// </summary>
        public class UC
        {
            public string V { get; set; }
            public UserConfigProxySettings PS { get; set; }
            public string HP { get; set; }
            public string X { get; set; }

            /// <summary>
            /// PS is initialized so a file without that element still yields a non-null settings
            /// object.
            /// </summary>
            public UC()
            {
                PS = new UserConfigProxySettings();
            }

            public static UC Load(string path)
            {
                // The file is read whole with Encoding.Default, then deserialized from a
                // StringReader over that text.
                string strFile = File.ReadAllText(path, Encoding.Default);
                StringReader strRead = new StringReader(strFile);
                XmlSerializer serializer = new XmlSerializer(typeof(UC));
                return (UC)serializer.Deserialize(strRead);
            }

            public class UserConfigProxySettings
            {
                public string A { get; set; }
                public string P { get; set; }
                public string U { get; set; }
                public string W { get; set; }
            }
        }

        #endregion

    }
}
