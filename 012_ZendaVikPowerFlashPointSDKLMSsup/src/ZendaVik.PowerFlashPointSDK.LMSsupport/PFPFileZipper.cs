using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ZendaVik.PowerFlashPointSDK.Zipper
{
    /// <summary>
    /// A generic file creator class with a method to pack the files into a zip
    /// </summary>
    public class PFPFileZipper
    {
        private List<string> lstFiles = new List<string>();
        private List<string> lstTargetPath = new List<string>();
        private List<string> lstTargetDirs = new List<string>();

        /// <summary>
        /// Get the count of the files in the zip object
        /// </summary>
        /// <returns></returns>
        public int GetFileCount()
        {
            return lstFiles.Count;
        }

        /// <summary>
        /// Get the Target Path
        /// </summary>
        /// <param name="index">index of the file</param>
        /// <returns>the target path</returns>
        public string GetTargetPath(int index)
        {
            return lstTargetPath[index];
        }

        /// <summary>
        /// Get the source path
        /// </summary>
        /// <param name="index">index of the file</param>
        /// <returns>the source path</returns>
        public string GetSourcePath(int index)
        {
            return lstFiles[index];
        }

        /// <summary>
        /// Add a file specifying source path and target path
        /// </summary>
        /// <param name="fullPath">source path</param>
        /// <param name="targetPath">target path</param>
        public void AddFile(string fullPath, string targetPath)
        {
            if ((targetPath == string.Empty) || (targetPath == null))
            {
                targetPath = Path.GetFileName(fullPath);
            }
            if (GenFxns.IsNeedToAddAsNewItem(lstTargetPath,targetPath))
            {
                lstFiles.Add(fullPath);
                lstTargetPath.Add(targetPath);
            }
            AddToDirectoryList(targetPath);
        }

        /// <summary>
        /// An intenal method to maintain a list of all directories
        /// This is needed mainly because DirectoryServices don't return empty dirs.
        /// </summary>
        /// <param name="targetPath">directory path to add the list</param>
        private void AddToDirectoryList(string targetPath)
        {
            string dirName = Path.GetDirectoryName(targetPath);
            if (dirName == string.Empty)
            {
                return;
            }
            AddToDirectoryList(dirName); //recursion done to cover 1st level of dirs also
            if (GenFxns.IsNeedToAddAsNewItem(lstTargetDirs, dirName))
            {
                lstTargetDirs.Add(dirName);
            }
        }

        /// <summary>
        /// Add the files recursively in a folder
        /// </summary>
        /// <param name="folderPath">Path of the folder to be added</param>
        /// <param name="createRootFolder">the folder itself can also added (not just the files in it)</param>
        public void AddFromFolderRecursive(string folderPath, bool createRootFolder)
        {
            folderPath = Path.GetFullPath(folderPath);
            int trimLen;
            if (createRootFolder)
            {
                trimLen = (Directory.GetParent(folderPath).ToString().Length + 1);
            }
            else
            {
                trimLen = folderPath.Length;
            }
            GenerateFileList(folderPath, trimLen);
        }
           
        /// <summary>
        /// Clear all the files stored inside the object
        /// </summary>
        public void Clear()
        {
            lstFiles.Clear();
            lstTargetPath.Clear();
        }

        /// <summary>
        /// Compress the files and put it in the specified directory/file (if its not empty).
        /// </summary>
        /// <param name="outputFullPath">output zip file full path</param>
        /// <param name="password"></param>
        public void ZipFiles(string outputFullPath, string password)
        {
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(outputFullPath);
            zip.BeginUpdate();
            zip.UseZip64 = UseZip64.Off; //its important to have this here for SCORM (if we want to do 32-bit). 
            for (int i = 0; i < lstTargetDirs.Count; i++)
            {
                try
                {
                    zip.AddDirectory(lstTargetDirs[i]);
                }
                catch
                {
                }
            }
            for (int i = 0; i < lstFiles.Count; i++)
            {
                if (!lstFiles[i].EndsWith("/"))
                {
                    try
                    {
                        zip.Add(lstFiles[i], lstTargetPath[i]);
                    }
                    catch
                    {
                    }

                }
                else
                {
                    try
                    {
                        zip.AddDirectory(lstTargetPath[i]);
                    }
                    catch
                    {
                    }
                }
            }
            zip.CommitUpdate();
            zip.Close();
            this.Clear();
        }
        
        /// <summary>
        /// Internal method to recursively add the files in a folder
        /// </summary>
        /// <param name="Dir">Folder path</param>
        /// <param name="trimLength">trimming length to eventually build relative path</param>
        private void GenerateFileList(string Dir, int trimLength)
        {
            bool bEmpty = true;
            foreach (string file in Directory.GetFiles(Dir))
            {
                AddFile(file, file.Remove(0, trimLength));
                bEmpty = false;
            }
            if (bEmpty && (Directory.GetDirectories(Dir).Length == 0))
            {
                AddToDirectoryList(Dir.Remove(0, trimLength));
            }
            foreach (string dir in Directory.GetDirectories(Dir))
            {
                GenerateFileList(dir, trimLength);
            }
        }

    }
    
}
