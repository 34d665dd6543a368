/*
 * Keeps one record per installation in an AES-encrypted file under the machine app-data
 * "Protection" folder: a random GUID, a last-seen timestamp and a string list of install dates.
 * The public constructor loads and re-saves an existing file, or creates and saves a new one.
 * LoadFile and SaveFile each wait up to 30 seconds for a named system-wide mutex before touching
 * the file, and give up with an error code if they cannot get it. After each successful write,
 * SaveFile rebuilds the 16-byte ID as an MD5 hash of the user SID parts, the GUID and the machine
 * name, and ToString encodes that ID.
 */
using System;
using System.Linq;
using System.Text;
using Calnoza.Utils;
using Calnoza.WinForms;
using Calnoza.Utils.IO;
using System.IO;
using System.Security.Cryptography;
using Galmevo.Protection;
using Calnoza.WinForms.Licensing;
using System.Threading;
using Aes = Calnoza.Utils.Aes;

namespace Galmevo.Utils
{
    public class BDInstallationID
    {
        /// <summary>
        /// Written first and checked first after decryption; a mismatch makes LoadFile put a fresh
        /// GUID in memory and return 2.
        /// </summary>
        public const uint INST_SIGNATURE = 0xE7AC17BA;
        /// <summary>
        /// The "Global\" prefix makes the mutex shared across all sessions on the machine, so it
        /// serialises file access between processes.
        /// </summary>
        public const string COPYPROT_MUTEX = "Global\\{32619020-339B-4096-A8D1-2DEE829DC6F6}";
        public const string COPYPROT_FOLDER = "Protection";

        public const string INSTALL_FILENAME = "install.dat";

        /// <summary>
        /// Only SetInstallationID fills this, and SaveFile calls it only after the file has been
        /// written.
        /// </summary>
        private byte[] _ID;

        public Guid _InstallGUID;

        public DateTime _LastTimeStamp;

        /// <summary>
        /// Stored as its Text in the file; LoadFile clears it when entries look corrupted.
        /// </summary>
        public StringList _InstallDates;

        public byte[] ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// An existing file goes through Update (load, refresh timestamp, save). Without a file,
        /// New creates a GUID and saves, and SaveFile then runs again.
        /// </summary>
        public BDInstallationID()
        {
            _ID = new byte[16];          
            _InstallDates = new StringList("");
            _InstallGUID = Guid.Empty;
            _LastTimeStamp = DateTime.Now;
            if (File.Exists(InstallFile()))
                Update();
            else
            {
                New();
                SaveFile();
            }
        }

        /// <summary>
        /// An empty record that touches no file: CopyProtection loads or creates it itself, keeping a
        /// stored time that lies ahead of the clock.
        /// </summary>
        internal BDInstallationID(bool empty)
        {
            // The GUID stays empty and the timestamp stays at its default, so Valid returns false
            // until a caller fills them in.
            _ID = new byte[16];
            _InstallDates = new StringList("");
        }

        /// <summary>
        /// Deletes any old file first, so the new GUID fully replaces the old record.
        /// </summary>
        public void New()
        {
            Delete();
            _InstallGUID = Guid.NewGuid();
            _LastTimeStamp = DateTime.Now;
            SaveFile();
        }

        /// <summary>
        /// The result of LoadFile is ignored. A failed read is still followed by a save of whatever
        /// is in memory, and only SaveFile's code decides the result.
        /// </summary>
        public bool Update()
        {
            LoadFile();
            _LastTimeStamp = DateTime.Now;
            return (SaveFile() == 0);
        }

        /// <summary>
        /// A missing file is not treated as an error.
        /// </summary>
        public bool Delete()
        {
            string installFile = InstallFile();
            if (File.Exists(installFile))
                File.Delete(installFile);
            return true;
        }

        /// <summary>
        /// Returns 0 on success, 1 if the mutex times out or the read fails, 2 on a signature
        /// mismatch and 3 on an unknown version. The finally block still releases the mutex on
        /// every early return.
        /// </summary>
        public int LoadFile()
        {
            MemoryStream ms = new MemoryStream();
            using(Mutex m = new Mutex(false, COPYPROT_MUTEX))
            {
                bool gotmutex = false;

                try
                {
                    try
                    {
                        gotmutex = m.WaitOne(TimeSpan.FromSeconds(30.0), false);
                    }
                    catch (AbandonedMutexException)
                    {
                        AppUtils.LogError(COPYPROT_MUTEX+" mutex abandoned");
                        // In .NET, an AbandonedMutexException still hands ownership to this
                        // thread, so it counts as acquired and must be released below.
                        gotmutex = true;
                    }

                    if (!gotmutex)
                    {
                        AppUtils.LogError("CopyProtection read installation file aborted by access by another app");
                        return 1;
                    }

                try
                {
                    using (FileStream fs = new FileStream(InstallFile(), FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        try
                        {
                            fs.Position = 0;
                            // The whole file is copied into memory, so the handle is closed before
                            // decryption and parsing start.
                            Utilities.CopyStream(fs, ms);
                            ms.Position = 0;
                        }
                        finally
                        {
                            fs.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    AppUtils.LogError("CopyProtection unable to read installation file " + e.Message);
                    return 1;
                }

                AppUtils.LogInfo("Reading install file " + InstallFile());

                // Load and save both use the key built with oldFile = true, so the Windows serial
                // variant of AesKey is not used here.
                Aes aes = new Aes(Aes.KeySize.Key256, AesKey(true));

                MemoryStream ms2 = new MemoryStream();
                aes.InvCipherStream(ms, ms2);

                ms2.Position = 0;
                BinaryReader reader = new BinaryReader(ms2);
                // File layout: uint32 signature, int32 version, 16 GUID bytes, double OLE date,
                // int32 character count, then the characters. A different key or a damaged file
                // leads to this branch.
                if (reader.ReadUInt32() != INST_SIGNATURE)
                {
                    _InstallGUID = Guid.NewGuid();
                    _LastTimeStamp = DateTime.Now;
                    AppUtils.LogError("Warning new install ID created");
                    return 2;
                }
            
                int version = reader.ReadInt32();
                // An unknown version leaves the GUID and timestamp as they were before the call.
                if (version != 1) return 3;
                byte[] guid = new byte[16];
                guid = reader.ReadBytes(16);
                _InstallGUID = new Guid(guid);
            
                double opentime = reader.ReadDouble();
                _LastTimeStamp = DateTime.FromOADate(opentime);
                // The stored time is kept only if it is ahead of the clock. For example, a stored
                // time of tomorrow stays, while one from yesterday becomes now.
                if (DateTime.Now.CompareTo(_LastTimeStamp) > 0) _LastTimeStamp = DateTime.Now;
            
                int datelistlength = reader.ReadInt32();
                // The count is in characters, matching datelist.Length in SaveFile, and both sides
                // use the default UTF-8 encoding of BinaryReader and BinaryWriter.
                _InstallDates.Text = new string(reader.ReadChars(datelistlength));

                // Sanity check the names and values in the install log.
                bool fixInstallLog = false;
                // Each entry is trimmed and written back, and the scan stops at the first bad
                // entry.
                for (int loop = 0; loop < _InstallDates.Length; loop++)
                {
                    // Get the name without values, semi-colons would indicate that the values have overflowed into the name somehow.
                    string name = _InstallDates.ByIndex(loop).Trim();
                    _InstallDates.ReplaceString(loop, name);
                    if (name.IndexOf(";") != -1)
                    {
                        fixInstallLog = true;
                        break;
                    }

                    // Duplicate name entries are caused by semi-colons in the name. This is invalid.
                    if (_InstallDates.IndexOfName(StringList.NameFromString(name)) != loop)
                    {
                        fixInstallLog = true;
                        break;
                    }
                }

                // Possible corrupted Install log, out with the old and in with the new.
                if (fixInstallLog) _InstallDates.Clear();

                }   // try mutex
                finally
                {
                    // Release only when owned; releasing a mutex this thread does not own throws.
                    if (gotmutex)
                    {
                        m.ReleaseMutex();
                    }
                }

            }   // using mutex
            return 0;
        }

        public override string ToString()
        {
            string result;
            // Until a SaveFile succeeds, this encodes the ID as it was at construction.
            CopyProtection.EncodeBlock(16, 4, _ID, out result);
            return result;
        }

        public static string InstallFile()
        {
            // Load, save, delete and the constructor's existence check all use this one path.
            return CalnozaWinUtils.AppDataFolder(COPYPROT_FOLDER, false) + "\\" + INSTALL_FILENAME;
        }

        /// <summary>
        /// Returns 0 on success, 1 if the mutex times out and 4 if the write fails. The ID is
        /// refreshed only on success.
        /// </summary>
        public int SaveFile()
        {

            using (Mutex m = new Mutex(false, COPYPROT_MUTEX))
            {
                bool gotmutex = false;

                try
                {
                    try
                    {
                        gotmutex = m.WaitOne(TimeSpan.FromSeconds(30.0), false);
                    }
                    catch (AbandonedMutexException)
                    {
                        AppUtils.LogError(COPYPROT_MUTEX+" mutex abandoned");
                        gotmutex = true;
                    }

                    if (!gotmutex)
                    {
                        AppUtils.LogError("CopyProtection save installation file aborted by access by another app");
                        return 1;
                    }

                    // The folder must exist before FileMode.Create can make the file.
                    AppUtils.CheckMachineAppDataFolder(COPYPROT_FOLDER, false);

                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms);
                writer.Write(INST_SIGNATURE);
                int version = 1;
                writer.Write(version);
                byte[] guid = _InstallGUID.ToByteArray();
                writer.Write(guid);
                double opentime = _LastTimeStamp.ToOADate();
                writer.Write(opentime);
                string datelist = _InstallDates.Text;
                int datelistlength = datelist.Length;
                writer.Write(datelistlength);
                // The length is written even when it is zero, so LoadFile then reads zero
                // characters.
                if (datelistlength > 0) writer.Write(datelist.ToCharArray());
                
                ms.Position = 0;

                Aes aes = new Aes(Aes.KeySize.Key256, AesKey(true));

                MemoryStream ms2 = new MemoryStream();
                aes.CipherStream(ms, ms2);
                ms2.Position = 0;
                string filename = InstallFile();
                AppUtils.LogInfo("Writing install file " + filename);
                

                try{
                    // FileMode.Create truncates any old content, and FileShare.None keeps other
                    // handles out during the write.
                    using(FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        try
                        {
                            ms2.WriteTo(fs);
                        }
                        finally
                        {
                            fs.Close();
                        }
                    }
                }
                catch(Exception e){
                    AppUtils.LogError("CopyProtection unable to write installation file " + e.Message);
                    return 4;
                }

                // Runs only after the file was written, so a failed write leaves the previous ID
                // in place.
                SetInstallationID();

            }   // try mutex
             finally
                {
                    if (gotmutex)
                    {
                        m.ReleaseMutex();
                    }
                }

            }   // using mutex
            return 0;
        }

        public void SetInstallationID()
        {
            MD5 md5 = MD5.Create();
            // Input is the SID parts, then the upper-case GUID in braces, then the machine name.
            // Encoding.Default is the system ANSI code page, so the same text can hash differently
            // under another code page.
            string crypt = GetSIDString() + "{" + _InstallGUID.ToString().ToUpper() + "}" + Environment.MachineName;
            Buffer.BlockCopy(md5.ComputeHash(Encoding.Default.GetBytes(crypt)), 0, _ID, 0, 16);
        }

        public bool Valid()
        {
            // A timestamp more than two days ahead of now is rejected. For example, a stored time
            // of now plus three days fails, while now plus one day passes.
            if (_LastTimeStamp.CompareTo(DateTime.Now.AddDays(2.0)) > 0) return false;
            if (_InstallGUID.Equals(Guid.Empty)) return false;
            return true;
        }

        public static string GetSIDString()
            {
                string[] bits = WinSID.GetProcessSIDString(System.Diagnostics.Process.GetCurrentProcess().Handle).Split('-');
                // A SID splits as "S", revision, authority, "21", then sub-authorities. Parts 4 to
                // 6 are the three values that follow, and the trailing RID is left out. A SID with
                // fewer than seven parts throws here.
                return bits[4] + bits[5] + bits[6];
            }
            public static string GetHardDiskSerial()
            {
                // Returns the serial of the first media entry not marked removable, or "" if there
                // is none.
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_PhysicalMedia");
                foreach (System.Management.ManagementObject mo in mc.GetInstances())
                {
                    if (!Convert.ToBoolean(mo["Removable"]))
                        return Convert.ToString(mo["SerialNumber"]);
                }
                return "";
            }

            public static string GetWindowsLicence()
        {
            string result="";

            System.Management.ManagementObjectSearcher os = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

            var moc = os.Get().Cast<System.Management.ManagementObject>();

            // Takes the SerialNumber of the first operating-system instance, or "" if the query
            // returns none.
            foreach (System.Management.ManagementObject mo in os.Get())
            {
                result = mo["SerialNumber"].ToString();
                break;
            }
            return result;
        }

        public static byte[] AesKey(bool oldFile)
        {
            // Old key: up to 16 characters of the machine name, then the SID parts, then 31
            // spaces, so there are at least 32 characters when the name is not empty.
            string serial = Environment.MachineName.Substring(0, Math.Min(Environment.MachineName.Length,16)) + BDInstallationID.GetSIDString() + "                               ";

            if (!oldFile)
            {
                // The new variant is padded with 32 digits for the same reason.
                serial = Environment.MachineName + BDInstallationID.GetWindowsLicence()+"12345678901234567890123456789012";
            }

            byte[] key = new byte[32];
            for (int loop = 0; loop < 32; loop++)
                key[loop] = (byte)(serial[loop]);

            AppUtils.LogDebug(string.Format("AesKey: oldfile {0}", oldFile));
            return key;
        }
    }
}
