/*
 * Uploads a presentation's output files to SlideServe from a worker thread while the form shows
 * progress. Load shows a notification window and starts UploadToSlideServe on an STA thread. That
 * method logs in (which creates the cookie container), asks the server to create a temporary
 * folder, then calls UploadFilesToServer. UploadFilesToServer fetches and decodes the FTP host and
 * credentials, sends each matching file through UploadFile, and finally calls
 * UpdateServerDataBase, which registers the upload and opens the resulting page. Every control
 * update from the worker goes through Invoke with one of the small setter methods, and closing the
 * form aborts a worker that is still running.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public partial class SlideServeUploader : Office2007Form
    {
        /// <summary>
        /// Local folder whose files UploadFilesToServer scans; like the other public fields, it
        /// must be set before the form loads, because Load starts the worker at once.
        /// </summary>
        public string SlideServeFilesPath = string.Empty;
        /// <summary>
        /// Set only by SetFtpInfo from the decoded server reply and used as the FTP credentials in
        /// UploadFile.
        /// </summary>
        string _nodeServerUserName = string.Empty;
        string _nodeServerPassWord = string.Empty;
        string _nodeServerHostAddress = string.Empty;
        /// <summary>
        /// Used only when GuestLogin is false; a null value is sent as an empty string.
        /// </summary>
        public string LoginUserName = string.Empty;
        public string LoginPassword = string.Empty;
        /// <summary>
        /// CategoryType, Title, Tags, Description and ViewType are sent as query values by
        /// UpdateServerDataBase.
        /// </summary>
        public string CategoryType = string.Empty;
        public string Title = string.Empty;
        public string Tags = string.Empty;
        public string Description = string.Empty;
        public string ViewType = string.Empty;
        /// <summary>
        /// Base for every PHP endpoint; the script names are appended directly, so the trailing
        /// slash is required.
        /// </summary>
        public string ServiceAddress = "http://www.slideserve.com/";
      

        /// <summary>
        /// Replaced by each Login call and attached to the folder-creation and table-update
        /// requests, so they carry the session cookies set at login.
        /// </summary>
        private CookieContainer _ftpCookie;
        public bool GuestLogin;
        /// <summary>
        /// Started in Load and aborted by FormClosing if it is still alive.
        /// </summary>
        private Thread _threadUploader;
        private NotificationFrm _frmNotification;

        public SlideServeUploader()
        {
            
            InitializeComponent();
        }

        void SlideServeUploaderLoad(object sender, EventArgs e)
        {
            try
            {
                _frmNotification = new NotificationFrm {Status = "Connecting to server. Please wait..."};
                _frmNotification.StartPosition = FormStartPosition.CenterScreen;
                _frmNotification.Show(this);
                _threadUploader = new Thread(UploadToSlideServe);
                // The worker is marked STA, and it shows message boxes itself.
                _threadUploader.SetApartmentState(ApartmentState.STA);
                _threadUploader.Name = "PFPUploaderer";
                _threadUploader.Start();      
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"An error occurred during uploading. " + ex.Message, @"PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

      

        /// <summary>
        /// These delegates match the setter methods below; Invoke runs them on the UI thread and
        /// blocks the worker until they return.
        /// </summary>
        public delegate void StatusFileLabelInvoker(string status);
        public delegate void OverallStatusLabelInvoker(string status);
        public delegate void ProgressBarInvoker(int value);
        public delegate void OverAllProgressProgressBarInvoker(int value);

        public void UploadToSlideServe()
        {
            string sTempFolder = string.Empty;

            string logInMessage = @"Login to SlideServe...";
            if (lbStatus.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                StatusFileLabelInvoker invoker = SetFileStatusLabel;
                object[] param = { logInMessage };
                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusLabel(logInMessage);
            }

            try
            {
                // Any WebException from login, folder creation, upload or the table update lands
                // in the catch below.
                if (Login(GuestLogin))
                {
                    // A false result (an empty reply) skips the upload entirely, and the form then
                    // closes.
                    if (CreateUniqueFolderUnderTmpFolder(ref sTempFolder))
                    {
                        UploadFilesToServer(SlideServeFilesPath, sTempFolder);
                    }
                }
                else
                {
                    MessageBox.Show(@"Login Failed.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, @"PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            // Close is reached on every path, including after a successful upload, because
            // UpdateServerDataBase has already shown its completion message.
            Close();
        }

       

        bool CreateUniqueFolderUnderTmpFolder(ref string sServerTempFolder)
        {
            bool bSuccess = false;

            string strUrl = ServiceAddress + "PFPCreateFolderUnderTmp.php";
            var webRequest = (HttpWebRequest)WebRequest.Create(strUrl);

            // Assign the response object of 'HttpWebRequest' to a 'HttpWebResponse' variable.
            webRequest.CookieContainer = _ftpCookie;
            var webResponse = (HttpWebResponse)webRequest.GetResponse();

            Stream dataStream = webResponse.GetResponseStream();

            if (dataStream != null)
            {
                var reader = new StreamReader(dataStream);

                string sTemp = reader.ReadToEnd();

                // An empty body means failure; any other body is taken as the folder name and used
                // as the FTP path segment.
                if (sTemp != "")
                {
                    //returns back the folder created under "../tmp/"
                    sServerTempFolder = sTemp;

                    bSuccess = true;
                }

                reader.Close();
            }

            return bSuccess;
        }

        void UploadFilesToServer(string sourcePath, string destinationFolder)
        {
            SetFtpInfo();
            // Only files named exactly as in this list are uploaded; the comparison is
            // case-sensitive.
            string strExceptedFiles = "pres.jpg,pres.swf,presBG.swf,transcript.txt";
            var arrExceptedFiles = strExceptedFiles.Split(',');

            int fileCounter = 0;
            if(lbStatus.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                StatusFileLabelInvoker invoker = SetFileStatusLabel;
                object[] param = { "Starting Uploading..." };
                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusLabel("Starting Uploading...");
            }
            foreach (var file in Directory.GetFiles(sourcePath))
            {
                int i = 0;
                bool isToBeUploaded = false;
                for (; i < arrExceptedFiles.Length; i++)
                {
                    if (arrExceptedFiles.GetValue(i).ToString() == Path.GetFileName(file))
                    {
                        isToBeUploaded = true;
                        break;
                    }
                }

                if (File.Exists(file) && isToBeUploaded)
                {
                    fileCounter++;
                    // The total is the list length, not the number of matches, so with two of the
                    // four files present the label reads "1 of 4", then "2 of 4".
                    int filesLength = arrExceptedFiles.Length;

                    //set the overall status message
                    var message = "Uploading file " + fileCounter + " of " + filesLength;
                    if(lbStatus.InvokeRequired)
                    {
                        // This is a worker thread so delegate the task.
                        OverallStatusLabelInvoker invoker = SetOverallStatusLabel;
                        object[] param = { message };
                        Invoke(invoker, param);
                    }
                    else
                    {
                        // This is the UI thread so perform the task.
                        SetOverallStatusLabel(message);
                    }

                    //calculate the overall progess completion %
                    //while uploading a new file
                    int overallCompletion = 0;
                    if(filesLength > 0)
                    {
                        // Integer division: with 4 names the step is 25, so the bar reads 25, 50,
                        // 75, 100 as files are counted; leftover steps are covered by the final
                        // 100 below.
                        overallCompletion = (100/filesLength);
                    }
                    if(pbOverallUploadProgress.InvokeRequired)
                    {
                        // This is a worker thread so delegate the task.
                        OverAllProgressProgressBarInvoker invoker = SetOverallStatusProgressBar;
                        object[] param = { overallCompletion * fileCounter };
                        Invoke(invoker, param);
                    }
                    else
                    {
                        // This is the UI thread so perform the task.
                        SetOverallStatusProgressBar(overallCompletion * fileCounter);
                    }

                    UploadFile(file, destinationFolder);
                }
            }

            //reset the overall progress bar to 100% 
            //on completion of upload process
            if(pbOverallUploadProgress.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                OverAllProgressProgressBarInvoker invoker = SetOverallStatusProgressBar;
                object[] param = { 100 };
                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetOverallStatusProgressBar(100);
            }

            //reset the file progress bar to 100% 
            //on completion of upload process
            if(pbUploadProgress.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                ProgressBarInvoker invoker = SetFileStatusProgressBar;
                object[] param = { 100 };
                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusProgressBar(100);
            }

            // Runs only after every matching file has been sent.
            UpdateServerDataBase();
        }

        void SetFileStatusProgressBar(int val)
        {
            pbUploadProgress.Value = val;    
        }

        void SetOverallStatusProgressBar(int val)
        {
            pbOverallUploadProgress.Value = val;
        }

        void SetOverallStatusLabel(string message)
        {
            lbStatus.Text = message;
        }

        void SetFileStatusLabel(string message)
        {
            lbFile.Text = message;
        }

        void SetFtpInfo()
        {
            var strProperties = GetFtpInfoFromPhp();

            // The decoded reply is expected as "host,user,password"; fewer than three fields makes
            // GetValue throw, and a null reply fails at Split.
            var arrProperties = strProperties.Split(',');
            _nodeServerHostAddress = arrProperties.GetValue(0).ToString();
            _nodeServerUserName = arrProperties.GetValue(1).ToString();
            _nodeServerPassWord = arrProperties.GetValue(2).ToString();
        }

        string GetFtpInfoFromPhp()
        {
            string strUrl = ServiceAddress + "PFPGetFTPInfo.php?uName=YOUR_SERVICE_USER_KEY&pass=YOUR_SERVICE_PASS_KEY";
            var webRequest = (HttpWebRequest)WebRequest.Create(strUrl);
            var webResponse = (HttpWebResponse)webRequest.GetResponse();
            Stream dataStream = webResponse.GetResponseStream();
            if (dataStream != null)
            {
                var reader = new StreamReader(dataStream);

                string decriptedInfo = reader.ReadToEnd();
                reader.Close();

                // The raw body is decoded before use; a missing response stream returns null.
                string strInfo = DecriptEncriptedData(decriptedInfo, 12);

                return strInfo;
            }

            return null;
        }

        public string DecriptEncriptedData(string encriptedData, int encriptValue)
        {
            var dataCharArray = encriptedData.ToCharArray();
            string decripted = "";

            for (int i = 0; i < encriptedData.Length; i++)
            {
                // Each UTF-16 code unit is lowered by 12, for example 'A' (65) becomes '5' (53); a
                // result of 65521 is replaced with 'v'.
                var decriptedCharValue = (char)((int)dataCharArray[i] - 12);
                if ((int)decriptedCharValue == 65521)
                {
                    decriptedCharValue = 'v';
                }
                decripted += decriptedCharValue;
            }

            return decripted;
        }

        public void UploadFile(string sourceFile, string destinationFolder)
        {
            if(pbUploadProgress.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                ProgressBarInvoker invoker = SetFileStatusProgressBar;

                object[] param = { 0 };

                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusProgressBar(0);
            }

            if (lbFile.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                StatusFileLabelInvoker invoker = SetFileStatusLabel;

                object[] param = { Path.GetFileName(sourceFile) };

                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusLabel(Path.GetFileName(sourceFile));
            }
            // The target path is host, then the server temp folder, then the file's own name.
            var uri = new Uri("ftp://" + _nodeServerHostAddress + "/" + destinationFolder + "/" + Path.GetFileName(sourceFile));
            var webRequest = (FtpWebRequest)WebRequest.Create(uri);
            webRequest.Method = WebRequestMethods.Ftp.UploadFile;
            webRequest.Credentials = new NetworkCredential(_nodeServerUserName, _nodeServerPassWord);
            // The notification window closes once the first request stream is open, meaning the
            // connection succeeded.
            var requestStream = webRequest.GetRequestStream();

            //Close the progress window
            _frmNotification.Close();

            // Reads the file in 4 KB chunks and reports progress after each write; an empty file
            // skips the loop because the first Read returns 0.
            using (var fileStream = File.OpenRead(sourceFile))
            {
                long fileSize = fileStream.Length;

                const int kBytes = 4096;
                int bytesRead;

                var buffer = new byte[kBytes];

                int sendBytes = 0;

                bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                while (bytesRead != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                    sendBytes += bytesRead;
                    // The 100L widens the product to long before dividing; for a 10000-byte file
                    // the first 4096 bytes give 40 and the third chunk gives 100.
                    int percentCompletion = (int)((sendBytes * 100L) / fileSize);
                    if(pbUploadProgress.InvokeRequired)
                    {
                        // This is a worker thread so delegate the task.
                        ProgressBarInvoker invoker = SetFileStatusProgressBar;
                        object[] param = { percentCompletion };
                        Invoke(invoker, param);
                    }
                    else
                    {
                        // This is the UI thread so perform the task.
                        SetFileStatusProgressBar(percentCompletion);
                    }

                    bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                }

                fileStream.Close();
            }

            requestStream.Close();
            webRequest.Abort();
        }

        void UpdateServerDataBase()
        {
            if (lbStatus.InvokeRequired)
            {
                // This is a worker thread so delegate the task.
                StatusFileLabelInvoker invoker = SetFileStatusLabel;
                object[] param = { "Updating SlideServe..." };
                Invoke(invoker, param);
            }
            else
            {
                // This is the UI thread so perform the task.
                SetFileStatusLabel("Updating SlideServe...");
            }

            // Only the last path segment of Title is sent; every value is escaped, and null
            // becomes empty.
            string buildString = ServiceAddress + "PFPUpdateVideoTable.php?title=" + Uri.EscapeDataString(Path.GetFileName(Title) ?? string.Empty);
            buildString += "&des=" + Uri.EscapeDataString(Description ?? string.Empty);
            buildString += "&keyword=" + Uri.EscapeDataString(Tags ?? string.Empty);
            buildString += "&channel=" + Uri.EscapeDataString(CategoryType ?? string.Empty);
            buildString += "&type=" + Uri.EscapeDataString(ViewType ?? string.Empty);

            var webRequest = (HttpWebRequest)WebRequest.Create(buildString);

            webRequest.CookieContainer = _ftpCookie;

            var webResponse = (HttpWebResponse)webRequest.GetResponse();
            Stream dataStream = webResponse.GetResponseStream();

            if (dataStream != null)
            {
                var reader = new StreamReader(dataStream);
                string videoId = reader.ReadToEnd();
                reader.Close();
                MessageBox.Show(this, @"Uploading has been completed successfully.", @"PowerFlashPoint",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The response body is taken as the presentation id and appended directly to the
                // page URL.
                OpenSlideServePresentation(videoId);
            }
            webRequest.Abort();
        }

        /// <summary>
        /// Any failure to launch the browser is swallowed, so it cannot affect the already
        /// completed upload.
        /// </summary>
        static void OpenSlideServePresentation(string videoId)
        {
            string problemUrl = "http://www.slideserve.com/presentation" + videoId;
            try
            {
                System.Diagnostics.Process.Start(problemUrl);
            }
            catch (Exception)
            {
            }
        }

        public bool Login(bool bGuest)
        {
            // A fresh container discards cookies from any earlier session before the new login
            // request.
            _ftpCookie = new CookieContainer();

            HttpWebRequest webRequest;
            if (!bGuest)
            {
                string strUrl = ServiceAddress + "PFPlogin.php?uname=" + Uri.EscapeDataString(LoginUserName ?? string.Empty) + "&pass=" + Uri.EscapeDataString(LoginPassword ?? string.Empty);
                webRequest = (HttpWebRequest)WebRequest.Create(strUrl);
            }
            else
            {
                string strUrl = ServiceAddress + "PFPguest.php";
                webRequest = (HttpWebRequest)WebRequest.Create(strUrl);
            }

            // Assign the response object of 'HttpWebRequest' to a 'HttpWebResponse' variable.
            webRequest.CookieContainer = _ftpCookie;
            var webResponse = (HttpWebResponse)webRequest.GetResponse();

            Stream dataStream = webResponse.GetResponseStream();

            if (dataStream != null)
            {
                var reader = new StreamReader(dataStream);

                string sTemp = reader.ReadToEnd(); //"success"
                reader.Close();
                webResponse.Close();

                // The server must answer exactly "success" for a named login, while a guest login
                // succeeds whenever a response stream is returned.
                bool isFlag = sTemp == "success";

                if (bGuest)
                {
                    isFlag = true;
                }

                webRequest.Abort();

                return isFlag;
            }

            return false;
        }

        /// <summary>
        /// Aborting stops an upload that is still in progress when the user closes the form.
        /// </summary>
        private void SlideServeUploaderFormClosing(object sender, FormClosingEventArgs e)
        {
            if(_threadUploader.IsAlive)
            {
                _threadUploader.Abort();
            }
        }
    }
}
