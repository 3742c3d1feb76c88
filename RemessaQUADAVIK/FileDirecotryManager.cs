/*
 * Creates and empties the working folders under the application's startup folder: RemessaGenerate
 * for files being assembled, RemessaOutput for finished output, and ExtractDirectory. Each create
 * method returns the folder's path if it already exists. Otherwise it creates the folder and
 * returns its full path. An exception is caught and its message comes back as the returned text,
 * so callers always get a string. Sub-folder paths are built by plain concatenation, and the clear
 * methods act on whatever path they are given.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RemessaQUADAVIK
{
    public class FileDirecotryManager
    {
        #region [ATTRIBUTES]

        /// <summary>
        /// The three paths are fixed when an instance is built, so every new FileDirecotryManager
        /// points at the same folders under Application.StartupPath.
        /// </summary>
        private string rootDirectory = Application.StartupPath + @"\RemessaGenerate";
        private string outputDirectory = Application.StartupPath + @"\RemessaOutput";
        private string extractDirectory = Application.StartupPath + @"\ExtractDirectory";

        #endregion [ATTRIBUTES]

        #region [PUBLIC]
        /// <summary>
        /// Criar o diretorio do arquivo temporario
        /// </summary>
        /// <returns></returns>
        public string RootDiretoryGenerate()
        {
            try
            {
                // An existing folder is returned as stored; Directory.CreateDirectory is reached
                // only when the folder is absent, so calling this on every click creates nothing
                // new.
                if (Directory.Exists(rootDirectory))
                {
                    return rootDirectory;
                }

                return Directory.CreateDirectory(rootDirectory).FullName;
            }
            catch (Exception e)
            {
                return "Não foi possivel criar o diretorio. Erro: " + e.Message;
            }
        }
        /// <summary>
        /// Criar o diretorio do arquivo de saida
        /// </summary>
        /// <returns></returns>
        public string OutputDiretoryGenerate()
        {
            try
            {
                if (Directory.Exists(outputDirectory))
                {
                    return outputDirectory;
                }

                return Directory.CreateDirectory(outputDirectory).FullName;
            }
            catch (Exception e)
            {
                return "Não foi possivel criar o diretorio. Erro: " + e.Message;
            }
        }
        /// <summary>
        /// Criar o diretorio de extração 
        /// </summary>
        /// <returns></returns>
        public string ExtractDiretoryGenerate()
        {
            try
            {
                if (Directory.Exists(extractDirectory))
                {
                    return extractDirectory;
                }

                return Directory.CreateDirectory(extractDirectory).FullName;
            }
            catch (Exception e)
            {
                return "Não foi possivel criar o diretorio. Erro: " + e.Message;
            }
        }
        /// <summary>
        /// Criar SUB Diretorio
        /// </summary>
        /// <param name="rootDiretory"></param>
        /// <param name="subDiretory"></param>
        /// <returns></returns>
        public string CreateSubDirectory(string rootDiretory, string subDiretory)
        {
            // No separator is inserted, so subDiretory must start with one. The RemessaGenerate
            // root plus @"\Dactes" gives ...\RemessaGenerate\Dactes, while "Dactes" alone would
            // give ...\RemessaGenerateDactes.
            string fullPath = rootDiretory + subDiretory;

            try
            {
                if (Directory.Exists(fullPath))
                {
                    return fullPath;
                }

                return Directory.CreateDirectory(fullPath).FullName;
            }
            catch (Exception e)
            {
                return "Não foi possivel criar o diretorio. Erro: " + e.Message;
            }
        }
        /// <summary>
        /// Deleta o subdiretorio
        /// </summary>
        /// <param name="rootDiretory"></param>
        /// <param name="subDiretory"></param>
        public void DeleteSubDirectory(string rootDiretory, string subDiretory)
        {
            string fullPath = rootDiretory + subDiretory;

            try
            {
                if (Directory.Exists(fullPath))
                {
                    // Directory.Delete without the recursive flag removes only a folder that holds
                    // no files or subfolders.
                    Directory.Delete(fullPath);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Limpar todos os arquivos em um diretorio remessa
        /// </summary>
        /// <param name="directory"></param>
        public void ClearDirectory(string directory)
        {
            DirectoryInfo files = new DirectoryInfo(directory);

            // Only top-level files are removed; subfolders and their contents stay. Nothing is
            // caught here, so a missing folder or a file in use stops the loop and reaches the
            // caller.
            foreach (FileInfo file in files.GetFiles())
            {
                file.Delete();
            }
        }
        /// <summary>
        /// Limpar todos os arquivos em um diretorio remessa e seus subdiretorios
        /// </summary>
        /// <param name="directory"></param>
        public void ClearDirectoryWithSub(string directory)
        {
            DirectoryInfo files = new DirectoryInfo(directory);

            foreach (FileInfo file in files.GetFiles())
            {
                file.Delete();
            }

            // Files go first, then each subfolder is removed with Delete(true), which takes its
            // whole tree. The directory itself is kept, so it can be reused without creating it
            // again.
            foreach (DirectoryInfo directories in files.GetDirectories())
            {
                directories.Delete(true);
            }
        }
        #endregion [PUBLIC]
    }
}
