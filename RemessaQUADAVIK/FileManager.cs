/*
 * Provides file helpers for copying a file, zipping a folder and unpacking a zip into a folder
 * emptied first. FileCompressExtractor and GeneratePachToExtract both depend on
 * ClearDirectoryWithSubs. It removes every file and subfolder so earlier contents never mix with
 * new ones. ClearDirectory is the shallower version: it deletes only top-level files.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;

namespace RemessaQUADAVIK
{
    public class FileManager
    {
        /// <summary>
        /// Copies the file to a new path
        /// </summary>
        public void CopyFiles(string directory, string newDirectory, string fileName, string newFileName)
        {
            try
            {
                string selectedPath = string.IsNullOrEmpty(fileName) ? directory : Path.Combine(directory, fileName);
                // A non-empty newFileName always wins; otherwise the source name is kept. For
                // example, fileName "a.txt" and empty newFileName gives newDirectory\a.txt, and
                // both empty gives newDirectory itself.
                string newPath = string.IsNullOrEmpty(newFileName) ? (string.IsNullOrEmpty(fileName) ? newDirectory : Path.Combine(newDirectory, fileName)) : Path.Combine(newDirectory, newFileName);
                // The two-argument File.Copy does not overwrite, so it throws if newPath already
                // exists.
                File.Copy(selectedPath, newPath);
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public void GenerateZIPFile(string directory, string destinationDirectory)
        {
            // The second argument is the path of the zip file to create, not a folder.
            ZipFile.CreateFromDirectory(directory, destinationDirectory);
        }

        public bool FileCompressExtractor(string file, string fileDirectory)
        {
            try
            {
                if (!string.IsNullOrEmpty(file))
                {
                    // The target is emptied first because ExtractToDirectory throws when an
                    // extracted file already exists.
                    ClearDirectoryWithSubs(fileDirectory);
                    ZipFile.ExtractToDirectory(file, fileDirectory);
                    return true;
                }
                else return false;
            }catch(Exception e)
            {
                // Any failure, such as a missing or corrupt zip, is reported only as false.
                return false;
            }

        }

        public string GeneratePachToExtract(string filedirectory)
        {
            DirectoryInfo di = new DirectoryInfo(filedirectory);
            // If "Extracted" already exists, it is reused, and the next line empties it.
            DirectoryInfo subdir = di.CreateSubdirectory("Extracted");
            ClearDirectoryWithSubs(subdir.ToString());

            return subdir.FullName;
        }


        public void ClearDirectoryWithSubs(string directory)
        {
            // Getiing Details about current Directory
            DirectoryInfo di = new DirectoryInfo(directory);

            // Go to Each File and Delte
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }

            // Go to Each Directory and DELETE
            foreach (DirectoryInfo dir in di.GetDirectories())
            {
                dir.Delete(true);
            }
        }


        /// <summary>
        /// Subfolders and their contents are left in place.
        /// </summary>
        public void ClearDirectory(string directory)
        {
            // Getiing Details about current Directory
            DirectoryInfo di = new DirectoryInfo(directory);

            // Go to Each File and Delte
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
        }
    }
}
