/*
 * Uploads local files and whole folder trees to an FTP server over FtpWebRequest, using a host and
 * credentials kept in static fields. A folder upload runs on its own thread: it counts all files
 * first, then walks the tree depth-first, creating each remote subdirectory and uploading each
 * directory's files in batches of 20 on the thread pool. The batch list, the current remote
 * folder, the counters and the cancel flag are all static, so every instance shares them and one
 * upload at a time is assumed. Progress, per-file and per-folder results go out through static
 * events that may fire from worker threads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace ZendaVik.Utils.Uploader
{
    public class FtpServer
    {
        #region Declaration
        /// <summary>
        /// Host, user name and password are static, so constructing a second instance changes them
        /// for every instance and for uploads already running.
        /// </summary>
        private static string _serverHostAddress;
        private static string _serverUsername;
        private static string _serverPassword;
        #endregion

        #region Events

        /// <summary>
        /// Handlers are raised on the upload and pool threads, not on the caller's thread.
        /// </summary>
        public static event UploadProgressStatus OnUploadProgressStatus;
        public static event UploadFolderProgressStatus OnUploadFolderProgressStatus;
        public static event UploadFileLoad OnUploadFileLoad;
        public static event UploadProgress OnUploadProgress;
        public static event UploadFileEnd OnUploadFileEnd;
        public static event UploadFolderEnd OnUploadFolderEnd;
        #endregion

        #region Public Delegates
        public delegate void UploadProgressStatus(string status);

        public delegate void UploadFolderProgressStatus(int filesUploaded, int totalFiles);

        public delegate void UploadFileLoad(string fileName);

        /// <summary>
        /// Reports the running byte count for a file against its total length after each 1024-byte
        /// read.
        /// </summary>
        public delegate void UploadProgress(string fileName, long lTotalBytes, long lCurrentUploadedBytes);
        
        public delegate void UploadFileEnd(bool bUploadSuccess);

        public delegate void UploadFolderEnd(bool bUploadSuccess);

        #endregion

        #region Variables

        /// <summary>
        /// Checked before each file, each batch, each subdirectory and each buffer read, so
        /// cancelling stops work at the next of those points.
        /// </summary>
        private static bool _bCancelUpload;
        /// <summary>
        /// _rootFolder keeps the remote folder the upload started in, while _destinationFolder
        /// follows the subdirectory being uploaded.
        /// </summary>
        private static string _rootFolder;
        private static string _destinationFolder;
        private static string _sourceFolder;
        private static int _fileUploaded;
        private static int _totalFilesToUpload;

        #endregion

        #region Properties

        private Thread _startUploading;
 
        /// <summary>
        /// FileList holds one directory's files; SubFileList holds the current batch of at most 20,
        /// which worker threads drain from the front.
        /// </summary>
        private static List<string> FileList { get; set; }

        private static List<string> SubFileList { get; set; }

        #endregion

        #region Constructor
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverHostAddress">Server Host Address</param>
        /// <param name="serverUsername">Server Username</param>
        /// <param name="serverPassword">Server Password</param>
        public FtpServer(string serverHostAddress, string serverUsername, string serverPassword)
        {
            _serverHostAddress = serverHostAddress;
            _serverUsername = serverUsername;
            _serverPassword = serverPassword;
        }
        #endregion

        /// <summary>
        /// This function validates a host
        /// </summary>
        /// <returns>True if the host accepts the login</returns>
        public bool Login()
        {
            // Listing the root directory serves as the login test.
            Uri uriLogin = new Uri("ftp://" + _serverHostAddress + "/");
            FtpWebRequest ftpLogin = (FtpWebRequest)WebRequest.Create(uriLogin);
            ftpLogin.Method = WebRequestMethods.Ftp.ListDirectory;
            ftpLogin.Credentials = new NetworkCredential(_serverUsername, _serverPassword);
            // A rejected login or unreachable host surfaces as an exception from GetResponse
            // rather than as false.
            ftpLogin.GetResponse();
            ftpLogin.Abort();

            return true;
        }

        /// <summary>
        /// This function check whether directory exist or not
        /// </summary>
        /// <param name="directoryName">Direcotry Name</param>
        /// <returns>True if directory exists</returns>
        public bool IsDirectoryExistInFtp(string directoryName)
        {
            // the trailing slash has the listing change into the folder, which fails where it is missing (PWD never does)
            Uri uri = new Uri("ftp://" + _serverHostAddress + "/" + directoryName + "/");
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(uri);
            ftp.Credentials = new NetworkCredential(_serverUsername, _serverPassword);
            ftp.Method = WebRequestMethods.Ftp.ListDirectory;
            ftp.GetResponse();
            ftp.Abort();

            return true;
        }

        /// <summary>
        /// This function check whether file exist or not
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>True if file exists</returns>
        public bool IsFileExistInFtp(string fileName)
        {
            Uri uri = new Uri("ftp://" + _serverHostAddress + "/" + fileName);
            FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(uri);
            ftp.Credentials = new NetworkCredential(_serverUsername, _serverPassword);
            // Asking for the size of a file that is not there makes GetResponse throw, so the
            // method returns true or throws.
            ftp.Method = WebRequestMethods.Ftp.GetFileSize;
            ftp.GetResponse();

            return true;
        }

        /// <summary>
        /// Uploads a file to the destination folder on the ftp server.
        /// </summary>
        /// <param name="sourceFile">File name including path</param>
        /// <param name="destinationFolder">Destination folder name on the ftp server</param>
        private static void UploadFile(string sourceFile, string destinationFolder)
        {
            string sFileName = string.Empty;

            // Skips the file entirely once cancellation is set, raising no end event and leaving
            // the file uncounted.
            if (_bCancelUpload)
            {
                return;
            }

            try
            {
                sFileName = Path.GetFileName(sourceFile);

                if (OnUploadFileLoad != null)
                {
                    OnUploadFileLoad(sFileName);
                }

                // The file goes straight into the given remote folder under its local name only,
                // with no local subpath.
                Uri uri = new Uri("ftp://" + _serverHostAddress + "/" + destinationFolder + "/" + Path.GetFileName(sFileName));
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(uri);

                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

                ftpRequest.KeepAlive = true;
                ftpRequest.Credentials = new NetworkCredential(_serverUsername, _serverPassword);

                Stream ftpStream = ftpRequest.GetRequestStream();
                FileStream localFileStream = File.OpenRead(sourceFile);
                
                long lTotalBytes = localFileStream.Length;
                
                long lCurrentUploadedBytes = 0;
                byte[] byteBuffer = new byte[1024];
                int intBytesRead;

                do
                {
                    // Cancelling mid-file closes both streams and reports failure for this file
                    // only, and it is not counted as uploaded.
                    if (_bCancelUpload)
                    {
                        localFileStream.Close();
                        ftpStream.Close();

                        if (OnUploadFileEnd != null)
                        {
                            OnUploadFileEnd(false);
                        }

                        return;
                    }

                    // The loop ends on the read that returns 0; that pass writes nothing but still
                    // raises one more progress event. A 2500-byte file reports 1024, 2048, 2500
                    // and then 2500 again.
                    intBytesRead = localFileStream.Read(byteBuffer, 0, 1024);

                    if (OnUploadProgress != null)
                    {
                        // The byte count only advances while a progress handler is attached.
                        lCurrentUploadedBytes += intBytesRead;

                        OnUploadProgress(sFileName, lTotalBytes, lCurrentUploadedBytes);
                    }

                    ftpStream.Write(byteBuffer, 0, intBytesRead);
                }
                while (intBytesRead != 0);


                if (OnUploadFileEnd != null)
                {
                    OnUploadFileEnd(true);
                }

                localFileStream.Close();
                ftpStream.Close();

                // Counted only after the whole stream was written and closed; the folder status
                // pairs it with the total from the initial count.
                ++_fileUploaded;

                if (OnUploadFolderProgressStatus != null)
                {
                    OnUploadFolderProgressStatus(_fileUploaded, _totalFilesToUpload);
                }
            }
            catch (Exception ex)
            {
                if (OnUploadProgressStatus != null)
                {
                    OnUploadProgressStatus("Failed to upload file: '" + sFileName + "'. Uploading again...(Error: " + ex.Message);
                }

                // Any failure, in opening, reading or writing, reports the error and starts this
                // file over with the same arguments. It keeps retrying until an attempt succeeds
                // or cancellation makes the retry return at once.
                UploadFile(sourceFile, destinationFolder);
            }
        }

        /// <summary>
        /// This function creates directory on the ftp server
        /// </summary>
        /// <returns>True if the directory was created, otherwise False</returns>
        public static bool CreateFtpDirectory(string destinationFolder)
        {
            try
            {
                if (OnUploadProgressStatus != null)
                {
                    OnUploadProgressStatus("Creating directory '" + destinationFolder + "'");
                }

                Uri uri = new Uri("ftp://" + _serverHostAddress + "/" + destinationFolder);
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(uri);

                ftpRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpRequest.Credentials = new NetworkCredential(_serverUsername, _serverPassword);

                // The response is disposed at once; only whether it threw matters.
                using(ftpRequest.GetResponse()){}
            }
            catch (Exception)
            {
                // Any error, including a directory that already exists, yields false.
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// This function uploads folder along with the files on the ftp server
        /// </summary>
        public void UploadFolderToServer(string sourceFolder, string destinationFolder)
        {
            // Resets the count and the cancel flag for a new folder run; the total is recomputed
            // on the controller thread.
            _fileUploaded = 0;
            _bCancelUpload = false;

            _sourceFolder = sourceFolder;
            _destinationFolder = _rootFolder = destinationFolder;
            
            _startUploading = new Thread(UploadFolderController)
            {
                Name = "HFPUploadController"
            };

            // Returns at once; completion is reported only through OnUploadFolderEnd.
            _startUploading.Start();
        }

        // This function uploads 20 files at a time
        private static void UploadNextFiles()
        {
            int nCount = SubFileList.Count;
            
            // One event per file in the batch, so the caller can block until every queued upload
            // of this batch is finished.
            ManualResetEvent[] doneEvents = new ManualResetEvent[nCount];
            UploadingProcess[] ms = new UploadingProcess[nCount];

            for (int i = 0; i < nCount; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if(_bCancelUpload)
                {
                    break;
                }

                var uploadProcess = new UploadingProcess(doneEvents[i]);

                ms[i] = uploadProcess;
                // Each work item takes whichever path is at the front of SubFileList, not the one
                // at index i.
                ThreadPool.QueueUserWorkItem(uploadProcess.MyProcessThreadPoolCallback, i);
            }

            // Blocking here keeps the next batch from replacing SubFileList while workers still
            // read from it.
            WaitHandle.WaitAll(doneEvents);
        }

        /// <summary>
        /// Counts files recursively: a folder with 3 files and one subfolder holding 2 gives 5.
        /// </summary>
        private int GetTotalFilesCountFromFolder(string targetDirectory)
        {
            int nSum = Directory.GetFiles(targetDirectory).Length;
            var filePaths = Directory.GetDirectories(targetDirectory);

            foreach (string filePath in filePaths)
                nSum += GetTotalFilesCountFromFolder(filePath);

            return nSum;
        }

        // Process all files in the directory passed in, recurse on any directories
        // that are found, and process the files they contain.
        public static void ProcessDirectory(string targetDirectory)
        {
            // Process the list of files found in the directory.
            FileList = new List<string>(Directory.GetFiles(targetDirectory));

            // Batches of 20: 45 files give ranges starting at 0, 20 and 40 with sizes 20, 20 and
            // 5.
            for (int i = 0; i < FileList.Count; i = i + 20)
            {
                if(_bCancelUpload)
                {
                    break;
                }

                SubFileList = FileList.GetRange(i, Math.Min(20, FileList.Count - i));
                UploadNextFiles();
            }

            if (_bCancelUpload)
            {
                return;
            }

            // Recurse into subdirectories of this directory.
            var subDirectoryEntries = Directory.GetDirectories(targetDirectory);

            // A directory's files are all uploaded before any subdirectory is entered, so
            // _destinationFolder still names this directory's target while they go up.
            foreach (string subDirectory in subDirectoryEntries)
            {
                if (_bCancelUpload)
                {
                    return;
                }

                // Strips the local source path and turns backslashes into forward slashes to form
                // the remote path under the root folder.
                string newDirectory = subDirectory.Replace(_sourceFolder, "");
                newDirectory = newDirectory.Replace('\\', '/');
                _destinationFolder = _rootFolder + "/" + newDirectory;
                // The result is not checked, so a folder that already exists doesn't stop the
                // walk.
                CreateFtpDirectory(_destinationFolder);
                ProcessDirectory(subDirectory);
            }

            return;
        }

        private void UploadFolderController()
        {
            // Counted before any upload so the folder progress events carry a fixed total.
            _totalFilesToUpload = GetTotalFilesCountFromFolder(_sourceFolder);
                        
            ProcessDirectory(_sourceFolder);

            if (OnUploadFolderEnd != null)
            {
                // Reports success unless cancellation was requested at some point in the run.
                OnUploadFolderEnd(!_bCancelUpload);
            }
        }

        /// <summary>
        /// This function uploads single file on the ftp server
        /// </summary>
        public void UploadFileToServer(string fileName, string destinationFolder)
        {
            // Adds to the shared total without resetting the count, so single-file uploads add to
            // the figures of earlier runs.
            _totalFilesToUpload++;
            _destinationFolder = destinationFolder;

            // Runs on a new thread and returns at once; the result arrives through
            // OnUploadFileEnd.
            Thread t = new Thread(() => 
            { 
                UploadFile(fileName, destinationFolder); 
            })
            {
                Name= "HFPFileUploader"
            };
            
            t.Start();
        }

        /// <summary>
        /// This function cancels uploading
        /// </summary>
        public void CancelUpload()
        {
            // Only sets the shared flag; running uploads notice it at their next check rather than
            // stopping at once.
            _bCancelUpload = true;
            if (OnUploadProgressStatus != null)
            {
                OnUploadProgressStatus("Uploading cancelled...");
            }
        }
    
        //Wrapper class for work threads
        public class UploadingProcess
        {
            /// <summary>
            /// Set when this item finishes, whether or not it uploaded anything, so the batch's
            /// WaitAll can complete.
            /// </summary>
            private readonly ManualResetEvent _doneEvent;

            public UploadingProcess(ManualResetEvent doneEvent)
            {
                _doneEvent = doneEvent;
            }

            // Wrapper method for use with thread pool.
            public void MyProcessThreadPoolCallback(Object threadContext)
            {
                if (!_bCancelUpload)
                {
                    string sourceFile;

                    // The lock makes the read and removal one step, so two workers never take the
                    // same file.
                    lock (SubFileList)
                    {
                        sourceFile = SubFileList[0];
                        SubFileList.RemoveAt(0);
                    }

                    // Reads the shared _destinationFolder, which holds the current directory's
                    // target while its batches run.
                    UploadFile(sourceFile, _destinationFolder);
                }

                _doneEvent.Set();
            }
        }
    }
}
