/*
 * Checks a web service for a newer patch of an application, downloads only the changed files into
 * a per-application temp folder, and starts an external installer to apply them.
 * PerformRemoteUpdate drives the steps in order: it tests the connection, GetLatestPatch records
 * the patch fields and GetPatchList fills _PatchFiles, and CompareLocalFiles then
 * CompareDownloadedFiles remove the entries whose CRC already matches. UpdateDownloads fetches
 * what is left through GetFileByID and writes it under _UpdateFolder. Each stage reports a status
 * through the caller's callback, and the callback or Terminate can stop the run between steps. The
 * static UpdateAndRestart and UpdateFolderOnly copy an installer executable next to the running
 * program and launch it with the update folder as an argument.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Threading;

using Calnoza.WinForms;
using Calnoza.Utils;
using Calnoza.Utils.IO;
using Galmevo.Utils;
using static Galmevo.Utils.Utilities;

using System.Net;

namespace Galmevo.BlastersDesktop.Classes
{
    /// <summary>
    /// WebClient whose requests use Timeout both for getting the response and, for HTTP requests,
    /// for each read and write on the response stream.
    /// </summary>
    internal class TimeoutWebClient : System.Net.WebClient
    {
        // Timeout in miliseconds, with 60 seconds as a default value.

        public int Timeout { get; set; }

        /// <summary>
        /// 60000 ms, that is 60 seconds.
        /// </summary>
        public TimeoutWebClient() : this(60000) { }

        public TimeoutWebClient(int timeout)
        {
            Timeout = timeout;
        }

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            var result = base.GetWebRequest(uri);

            result.Timeout = Timeout;

            (result as HttpWebRequest).ReadWriteTimeout = Timeout;

            return result;

        }

    }

    /// <summary>
    /// usUnknown is the enum default, so UpdateStatus reads it until the first SetUpdateStatus
    /// call; every run of PerformRemoteUpdate then ends on usCantConnect, usFilesUpToDate,
    /// usTerminated, usPatchReady or usException.
    /// </summary>
    public enum BDUpdateStatus { usUnknown, usCantConnect, usFilesUpToDate, usStartingDownload, usPatchReady, usTerminated, usException };
    public enum BDAlertType { NewUpgrade, NewSoftware, NewMessage, Notification };
    /// <summary>
    /// Returning true asks the running update to stop; SetUpdateStatus ORs the result into the
    /// termination flag, so one true answer cannot later be undone by a false one.
    /// </summary>
    public delegate bool BDUpdateStatusCallback(BDRemoteUpdate update, BDUpdateStatus status);

    public class BDRemoteUpdate
    {
        /// <summary>
        /// appPath is given a trailing separator so that Location + FileName can be appended
        /// directly; with temp folder C:\Temp\, GUID "abc" and promotion "p1", the update folder
        /// becomes C:\Temp\Galmevo\Updater\abc\p1\.
        /// </summary>
        public BDRemoteUpdate(IWin32Window owner, string appGUID, string appPromotion, string appRegion, string appPath, bool restart, BDUpdateStatusCallback callback)
        {
            _AppGUID = appGUID;
            _AppPromotion = appPromotion;
            _AppRegion = appRegion;
            _AppRestart = restart;
            _StatusCallback = callback;
            _ParentWindow = owner;
            _AppPath = appPath;
            if (!_AppPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _AppPath += Path.DirectorySeparatorChar;
            _UpdateFolder = Path.Combine( Path.GetTempPath(), SAVE_PATH_OFFSET + appGUID + Path.DirectorySeparatorChar + appPromotion);

            _UpdateFolder = CalnozaUtils.IncludeTrailingPathDelimiter(_UpdateFolder);
        }

        /// <summary>
        /// Written on the worker thread by SetUpdateStatus and readable from other threads while
        /// the update runs.
        /// </summary>
        public BDUpdateStatus UpdateStatus
        {
            get { return _UpdateStatus; }
        }

        public string PatchDescription
        {
            get { return _PatchDescription; }
        }

        public DateTime PatchDate
        {
            get { return _PatchDate; }
        }

        public string UpdateFolder
        {
            get { return _UpdateFolder; }
        }

        public String LastErrorMessage
        {
            get { return _LastErrorMessage; }
        }

        /// <summary>
        /// Filled by GetLatestPatch from the web service reply, as are PatchDescription and
        /// PatchDate.
        /// </summary>
        public int PatchNumber
        {
            get { return _PatchNumber;  }
        }

        public string AppFolder
        {
            get { return _AppPath; }
        }


        private string _AppGUID;
        private string _AppPromotion;
        private string _AppRegion;
        private string _AppPath;
        private bool _AppRestart;
        private BDUpdateStatusCallback _StatusCallback;
        private int _PatchNumber;
        private string _PatchDescription;
        private DateTime _PatchDate;
        private BDUpdateStatus _UpdateStatus;
        /// <summary>
        /// Volatile because Terminate is normally called from another thread while
        /// PerformRemoteUpdate runs on the thread started by UpdateApplication.
        /// </summary>
        private volatile bool _Terminated;
        private const string SAVE_PATH_OFFSET = @"Galmevo\Updater\";
        private string _LastErrorMessage;
        private IWin32Window _ParentWindow;
        /// <summary>
        /// -1 means no patch is known; GetPatchList then leaves the file list empty.
        /// </summary>
        private int _LatestPatchID = -1;
        /// <summary>
        /// Starts as the full patch file list and is narrowed in place by each compare step, so by
        /// download time it holds only the files still to fetch.
        /// </summary>
        private List<BMSDesktop.RemoteFileInformation> _PatchFiles = new List<BMSDesktop.RemoteFileInformation>();
        private string _UpdateFolder = "";

        // log the activity
        private void LogProgress(LogLevel alevel, string s)
        {
            // Critical goes straight to the log file, the other three go through AppUtils, and any
            // level with no case here is not logged.
            switch (alevel)
            {
                case LogLevel.Critical:
                    LogFile.Instance.Log(alevel, s);
                    break;
                case LogLevel.Error:
                    AppUtils.LogError(s);
                    break;
                case LogLevel.Info:
                    AppUtils.LogInfo(s);
                    break;
                case LogLevel.Debug:
                    AppUtils.LogDebug(s);
                    break;
            }
        }

        /// <summary>
        /// Reads the whole stream from position 0 into one buffer with a single Read call, so the
        /// length must fit in an int; the CRC is cast to int to match the signed FileCRC values
        /// sent by the server.
        /// </summary>
        private int CalculateCRC(Stream s)
        {
            byte[] b = new byte[s.Length];
            s.Position = 0;
            s.Read(b, 0, Convert.ToInt32(s.Length));
            return (int)Crc32.Compute(b);
        }

        private int CalculateCRC(string FileName)
        {
            // FileShare.ReadWrite lets a file be checked even while another process has it open
            // for writing.
            using (FileStream usestream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] b = new byte[usestream.Length];
                usestream.Position = 0;
                usestream.Read(b, 0, Convert.ToInt32(usestream.Length));
                usestream.Close();
                return (int)Crc32.Compute(b);
            }
        }


        // function to get latest patch and it's response fields
        private int GetLatestPatch()
        {
            string message;
            int result;

            LogProgress(LogLevel.Info, "GetLatestPatch");

            // Reset before the call so that a failed call cannot leave an older ID behind for
            // GetPatchList.
            _LatestPatchID = -1;

            result = BDServiceConnector.WebService.GetLatestPatch2(Environment.MachineName,
                                                UserProfile.Email,
                                                _AppGUID,
                                                _AppPromotion,
                                                out _LatestPatchID,
                                                out _PatchNumber,
                                                out _PatchDescription,
                                                out _PatchDate,
                                                out message);

            // 0 means success; PerformRemoteUpdate treats any other return value as a connection
            // failure.
            if (result == 0)
            {
                LogProgress(LogLevel.Info, string.Format("Patch ID: {0:d}", _LatestPatchID));
                LogProgress(LogLevel.Info, string.Format("Patch Number: {0:d}", _PatchNumber) );
                LogProgress(LogLevel.Info, string.Format("Patch Description: {0}", _PatchDescription));
                LogProgress(LogLevel.Info, string.Format("Patch Date: {0}", _PatchDate.ToString("hh:mm:ss dd/MM/yyyy")));

                GetPatchList();
            }
            else
            {
                LogProgress(LogLevel.Info, message);
                _PatchFiles.Clear();  // failed so clear the prepared list
            }
            return result;
        }

        // function to get the file list for a patch



        private void GetPatchList()
        {
            string message;
            XmlNode root;

            LogProgress(LogLevel.Info, "GetPatchList");

            // Cleared first so a failed or empty reply leaves no entries from an earlier run.
            _PatchFiles.Clear();
            if (_LatestPatchID == -1)
            {
                LogProgress(LogLevel.Info, "Latest patch not defined");
                return;
            }

            int result = BDServiceConnector.WebService.GetPatchList2(Environment.MachineName,
                                              UserProfile.Email,
                                              _LatestPatchID,
                                              _AppRegion,
                                              out message);

            if (result != 0)
            {
                LogProgress(LogLevel.Info, "GetPatchList failed");
                return;
            }

            // Add the response to the folder list
            root = CreateXMLDocument(MakeXMLCompliant(message));

            // Each child element of the reply becomes one entry; a missing or non-numeric FileID,
            // FileCRC or FileSize makes Convert throw, which PerformRemoteUpdate reports as
            // usException.
            if (root != null)
            {
                foreach (XmlElement node in root.ChildNodes)
                {
                    BMSDesktop.RemoteFileInformation rfi = new BMSDesktop.RemoteFileInformation();

                    rfi.FileID = Convert.ToInt32(GetResponseValue(node, "FileID"));
                    rfi.FileName = GetResponseValue(node, "FileName");
                    rfi.FileVer = GetResponseValue(node, "FileVer");
                    // The date is read as local time.
                    rfi.FileDate = XmlConvert.ToDateTime(GetResponseValue(node, "FileDate"), XmlDateTimeSerializationMode.Local);
                    rfi.FileCRC = Convert.ToInt32(GetResponseValue(node, "FileCRC"));
                    rfi.FileSize = Convert.ToInt32(GetResponseValue(node, "FileSize"));
                    rfi.Location = GetResponseValue(node, "Location");
                    rfi.Regions = GetResponseValue(node, "Regions");



                    _PatchFiles.Add(rfi);
                }
            }


            foreach (BMSDesktop.RemoteFileInformation rfi in _PatchFiles)
            {
                LogProgress(LogLevel.Debug, rfi.FileID.ToString() + ": " + rfi.FileName);
            }

        }

        // function to get the file from the webservice thats been compressed & XML'ed and decompress & decode it
        private MemoryStream GetFileByID(int id)
        {
            LogProgress(LogLevel.Debug, "GetFileByID " + id.ToString());

            BMSDesktop.RemoteFileInformation rfi;
            byte[] fileContents = null;

            // The same call returns both the compressed bytes and the file record the checks below
            // compare against.
            int result = BDServiceConnector.WebService.DownloadFile2(Environment.MachineName,
                                            UserProfile.Email,
                                            id, 
                                            out rfi,
                                            out fileContents);

            if (result != 0)
            {
                LogProgress(LogLevel.Error, "Failed to read file " + rfi.FileName + ": " + result);
                return null;
            }

            if (fileContents != null)
            {
                // The payload is gzip-compressed; it is decompressed fully into memory before any
                // check.
                GZipStream compressedStream = new GZipStream(new MemoryStream(fileContents),
                        CompressionMode.Decompress);
                MemoryStream extractStream = new MemoryStream();

                CopyStream(compressedStream, extractStream);
                extractStream.Position = 0;
                // The size is checked before the CRC, so a truncated payload is reported as a size
                // error; both failures throw rather than return null.
                if (extractStream.Length != rfi.FileSize) throw new Exception("File size error");
                if (CalculateCRC(extractStream) != rfi.FileCRC) throw new Exception("File CRC error");
                extractStream.Position = 0;
                return extractStream;
            }

            // A successful result with no content also yields null, which UpdateDownloads treats
            // as a download error.
            return null;
        }


        // check whether a file needs updating
        private bool FileNeedsUpdate(string PathRoot, BMSDesktop.RemoteFileInformation aFile)
        {
            bool bResult;
            int fileCRC;
            // The path is root + Location + FileName, so both PathRoot and a non-empty Location
            // must end with a separator.
            if (File.Exists(PathRoot + aFile.Location + aFile.FileName))
            {
                 fileCRC = CalculateCRC(PathRoot + aFile.Location + aFile.FileName);
                // Example: server CRC 0x1A2B and local CRC 0x1A2C differ, so the file needs
                // updating; a missing file always does.
                if (aFile.FileCRC != fileCRC)
                {
                    LogProgress(LogLevel.Info, String.Format("Checking file {0} crc current {1:X} update {2:X}", aFile.Location + aFile.FileName, aFile.FileCRC, fileCRC));
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
                
            }
            else
            {
                bResult = true;
            }
            return bResult;
        }


        // iterate through current list to remove those files which haven't changed
        private void CompareLocalFiles()
        {
            int i = 0;

            // The index only advances when an entry is kept; after RemoveAt the next entry moves
            // into slot i, so with [A, B, C] and A unchanged, B is checked next at index 0.
            while (i < _PatchFiles.Count)
            {
                if (FileNeedsUpdate(_AppPath, _PatchFiles[i]))
                {

                    LogProgress(LogLevel.Debug, "** File needs update " + _PatchFiles[i].FileName);
                    i++;
                }
                else
                    _PatchFiles.RemoveAt(i);
            }
        }


        // check if our files have already been downloaded - remove any that have
        private void CompareDownloadedFiles()
        {
            int i = 0;

            // Files already in the update folder with the right CRC are not fetched again, so an
            // interrupted download resumes with only the missing or damaged files.
            while (i < _PatchFiles.Count)
            {
                if (FileNeedsUpdate(_UpdateFolder, _PatchFiles[i]))
                {
                    LogProgress(LogLevel.Debug, "** file needs downloading " + _PatchFiles[i].FileName);
                    i++;
                }
                else
                    _PatchFiles.RemoveAt(i);
            }
        }

        /// <summary>
        /// Resolves ".." parts before comparing, and the root gets a trailing separator so C:\U\p1x
        /// does not count as inside C:\U\p1; with root C:\T\U\, "..\x.dll" resolves to C:\T\x.dll
        /// and returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relativePath));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void FileSetReadOnly(string Filename, bool ReadOnly)
        {
            FileInfo fi = new FileInfo(Filename);
            fi.IsReadOnly = ReadOnly;
        }

        /// <summary>
        /// Returns false only when termination is seen after a file is saved; path, download and
        /// save failures throw RemoteException, which PerformRemoteUpdate turns into usException.
        /// Files saved before a stop stay on disk.
        /// </summary>
        private bool UpdateDownloads()
        {
            LogProgress(LogLevel.Info, "Downloading patch");

            // Create folders
            if (!Directory.Exists(_UpdateFolder))
                Directory.CreateDirectory(_UpdateFolder);
            
            // Now iterate through the list and download the patch files
            for (int i = 0; i < _PatchFiles.Count; i++)
            {
                BMSDesktop.RemoteFileInformation rfi = _PatchFiles[i];
                LogProgress(LogLevel.Debug, string.Format("Downloading {0}", rfi.Location + rfi.FileName));
                // Checked before any directory is created or any data is downloaded.
                if (!IsInsideFolder(_UpdateFolder, rfi.Location + rfi.FileName))
                {
                    LogProgress(LogLevel.Error, string.Format("Invalid file path {0}", rfi.Location + rfi.FileName));
                    throw new RemoteException(string.Format("Invalid file path {0}", rfi.FileName));
                }
                // An empty Location places the file directly in the update folder.
                if (rfi.Location != "" && !Directory.Exists(_UpdateFolder + rfi.Location))
                    Directory.CreateDirectory(_UpdateFolder + rfi.Location);
                MemoryStream fileStream = GetFileByID(rfi.FileID);

                if (fileStream == null)
                {
                    LogProgress(LogLevel.Error, string.Format("Error downloading {0}", rfi.Location + rfi.FileName));
                    throw new RemoteException(string.Format("Error downloading {0}", rfi.FileName));
                }

                try
                {

                    // clear read-only flag on existing file
                    if (File.Exists(_UpdateFolder + rfi.Location + rfi.FileName))
                    {
                        FileSetReadOnly(_UpdateFolder + rfi.Location + rfi.FileName, false);
                    }

                    using (FileStream outStream = new FileStream(_UpdateFolder + rfi.Location + rfi.FileName, FileMode.Create))
                    {
                        fileStream.Position = 0;
                        CopyStream(fileStream, outStream);
                        outStream.Close();
                    }
                }
                catch (Exception ex)
                {


                    LogProgress(LogLevel.Error, string.Format("Error saving file {0}", rfi.Location + rfi.FileName));
                    _LastErrorMessage = ex.ToString();
                    throw new RemoteException(string.Format("Error saving file {0}", rfi.FileName));
                }

                // Checked after each saved file, so a stop request waits for the current file to
                // finish.
                if (_Terminated)
                {
                    LogProgress(LogLevel.Info, "Terminated");
                    return false;
                }


            }

            return true;
        }

        /// <summary>
        /// Runs the callback on the calling thread, which for UpdateApplication is the worker
        /// thread, so a callback that touches the UI has to marshal to the UI thread itself.
        /// </summary>
        private void SetUpdateStatus(BDUpdateStatus status)
        {
            _UpdateStatus = status;
            if (_StatusCallback != null)
                _Terminated = _StatusCallback(this, _UpdateStatus) || _Terminated;
        }

        /// <summary>
        /// Catches the exceptions thrown by the update steps, so none of them reach the thread that
        /// runs it; the outcome is visible only through the status, the callback and
        /// LastErrorMessage.
        /// </summary>
        public void PerformRemoteUpdate()
        {
            string tmessage;

            try
            {

                if (!BDServiceConnector.TestConnection(out tmessage))
                {
                    SetUpdateStatus(BDUpdateStatus.usCantConnect);
                    LogProgress(LogLevel.Error, tmessage);
                    return;
                }


                // Get the latest patch for this app
                if (GetLatestPatch() != 0)
                {
                    SetUpdateStatus(BDUpdateStatus.usCantConnect);
                    LogProgress(LogLevel.Error, "Problem downloading latest patch info");
                    return;
                }

                // Compare updated file list against current, and remove those
                // that are the same (based on CRC)
                CompareLocalFiles();

                // if file list now empty then update not required
                if (_PatchFiles.Count == 0)
                {

                    SetUpdateStatus(BDUpdateStatus.usFilesUpToDate);

                    LogProgress(LogLevel.Error, "No files require updating");
                    return;
                }

                // Compare updated file list against those downloaded
                CompareDownloadedFiles();

                // If every changed file is already in the update folder, the list is empty here
                // and the run goes straight to usPatchReady without downloading.
                if (_PatchFiles.Count != 0)
                {
                    LogProgress(LogLevel.Info, "Files detected requiring updating");

                    SetUpdateStatus(BDUpdateStatus.usStartingDownload);

                    // A callback returning true for usStartingDownload stops the run here, before
                    // any file is downloaded.
                    if (_Terminated)
                    {
                        SetUpdateStatus(BDUpdateStatus.usTerminated);
                        LogProgress(LogLevel.Info, "Terminated");
                        return;
                    }

                    if (!UpdateDownloads())
                    {
                        SetUpdateStatus(BDUpdateStatus.usTerminated);
                        LogProgress(LogLevel.Info, "Update terminated");
                        return;
                    }
                }

                SetUpdateStatus(BDUpdateStatus.usPatchReady);
                LogProgress(LogLevel.Info, "Download completed");

            }
            catch (RemoteException e)
            {
                _LastErrorMessage = e.ToString();
                SetUpdateStatus(BDUpdateStatus.usException);
                LogProgress(LogLevel.Error, "Exception during update: " + e.Message);
                return;
            }
            catch (Exception e)
            {
                _LastErrorMessage = e.ToString();
                SetUpdateStatus(BDUpdateStatus.usException);
                LogProgress(LogLevel.Error, "Exception during update: " + e.Message);
            }
        }

        /// <summary>
        /// Takes effect at the next check: after the usStartingDownload callback or after the file
        /// being saved.
        /// </summary>
        public void Terminate()
        {
            _Terminated = true;
        }



        // function to remove current folder and replace it with updated files from the -update folder
        public static void UpdateAndRestart(string updateDirectory, bool restart, bool applicationExit)
        {
            AppUtils.LogDebug(String.Format("UpdateAndRestart( {0} )", updateDirectory));
            string updateInstaller = Path.Combine(updateDirectory, @"UpdateAndRestart.exe");
            // The helper is always launched from the executable's own folder, whichever copy was
            // found.
            string updateInstaller2 = Path.GetDirectoryName(Application.ExecutablePath) + @"\UpdateAndRestart.exe";

            // If the installer can be run here, copy it to the EXE directory and run it from there
            if (File.Exists(updateInstaller))
            {
                if (CalnozaWinUtils.IsAnAdministrator())
                {
                    if (File.Exists(updateInstaller2))
                        File.Delete(updateInstaller2);
                    File.Copy(updateInstaller, updateInstaller2);
                    File.Delete(updateInstaller);
                }
                else
                {
                    MessageBoxEnh.Show(Properties.strResources.stReRunAsAdmin);
                    if (applicationExit)
                        Application.Exit();
                    return;
                }
            }

            if (!File.Exists(updateInstaller2))
            {
                MessageBoxEnh.Show(Properties.strResources.stRestartMissing);
                AppUtils.LogError("UpdateAndRestart.exe missing");
                return;
            }


            Process p = new Process();

            p.StartInfo.FileName = updateInstaller2;

            // run the new copy using one parameter that contains the PID and another containing the folder name.
            String arg = Process.GetCurrentProcess().Id.ToString() + "|";

            arg += CalnozaUtils.IncludeTrailingPathDelimiter(updateDirectory) + "|";
            if (restart)
                arg += Application.ExecutablePath + "|";
            // Quoting the whole string keeps paths with spaces inside one argument.
            arg = "\"" + arg + "\"";

            AppUtils.LogInfo("Arguments: " + arg);
            p.StartInfo.Arguments = arg;

            // Major version 6 and above run the helper through the shell with the "runas" verb,
            // which asks for elevation.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.Verb = "runas";
            }

            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                // The update is not applied, so the program keeps running.
                AppUtils.LogException(ex, false);
                MessageBoxEnh.Show(ex.Message);
                return;
            }

            // Only reached when the helper started; if the start failed above, the application
            // keeps running.
            if (applicationExit)
                Application.Exit();
        }

        public static void UpdateFolderOnly(string updateDirectory, string appFolder)
        {
            AppUtils.LogDebug(String.Format("Update folder( {0} )", updateDirectory));
            string updateInstaller = Path.Combine(updateDirectory, @"UpdateInstaller.exe");
            string updateInstaller2 = Path.GetDirectoryName(Application.ExecutablePath) + @"\UpdateInstaller.exe";

            // If the installer can be run here, copy it to the EXE directory and run it from there
            if (File.Exists(updateInstaller))
            {
                if (CalnozaWinUtils.IsAnAdministrator())
                {
                    if (File.Exists(updateInstaller2))
                        File.Delete(updateInstaller2);
                    File.Copy(updateInstaller, updateInstaller2);
                    File.Delete(updateInstaller);
                }
                else
                {
                    MessageBoxEnh.Show(Properties.strResources.stReRunAsAdmin);
                    return;
                }
            }

            if (!File.Exists(updateInstaller2))
            {
                MessageBoxEnh.Show(Properties.strResources.stRestartMissing);
                AppUtils.LogError("UpdateInstaller.exe is missing");
                return;
            }


            Process p = new Process();

            p.StartInfo.FileName = updateInstaller2;

            // run the installer with the update folder and the application folder as parameters.

            String arg = "\"" + CalnozaUtils.IncludeTrailingPathDelimiter(updateDirectory) + "\\\" \"" + appFolder + "\\\"";
            // Mono splits arguments as a POSIX shell does, where a backslash escapes the next character.
            if (Path.DirectorySeparatorChar == '/')
                arg = arg.Replace('\\', '/');

            AppUtils.LogInfo("Arguments: " + arg);
            p.StartInfo.Arguments = arg;

            // Same elevation request as in UpdateAndRestart.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.Verb = "runas";
            }

            p.Start();
            p.WaitForExit(30 * 1000);
        }

        /// <summary>
        /// Runs the whole update on a new foreground thread and returns at once; the instance is
        /// not returned, so the caller reaches it only through the update argument of the callback.
        /// </summary>
        public static void UpdateApplication(IWin32Window owner, string appGUID, string appPromotion, string appRegion, string appPath, bool restart, BDUpdateStatusCallback callback)
        {

            Thread t = new Thread(new ThreadStart(new BDRemoteUpdate(owner, appGUID, appPromotion, appRegion, appPath, restart, callback).PerformRemoteUpdate));

            t.Start();

        }
    }

}
