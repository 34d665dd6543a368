/*
 * Holds the catalogue of software and product keys read from an XML configuration, either from a
 * cached file in the application data folder or fetched from the web service and then cached. Each
 * load rebuilds the software, key and installed lists. It then probes disk for every non-link
 * product, linking it to an installed record with its version. Those links feed
 * GetAvailableSoftware and CheckForAlerts. UpdateInstalled rescans and writes the installed list
 * to machine preferences, and CompareVersions orders version strings for all of these checks.
 */
using Calnoza.Utils;
using Calnoza.WinForms;
using ZentaTec;
using Galmevo.BlastersDesktop.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;


namespace Galmevo.Utils
{
    public class BDConfiguration
    {
        /// <summary>
        /// Relative to the application data folder; the cache file and the temp file both live in
        /// it.
        /// </summary>
        public const string CONFIG_CACHE_FOLDER = @"BlastersDesktop\Config";
        public const string CONFIG_CACHE_FILE = @"BlastersDesktop.config";
        public const string CONFIG_CACHE_TEMP = @"BlastersDesktop.temp";

        private readonly string CONFIGURATION_NODENAME = "Configuration";
        private readonly string SOFTWARE_NODENAME = @"Installs";
        private readonly string KEYS_NODENAME = @"Keys";

        private List<BDProductKey> _Keys;
        private List<BDSoftware> _Softwares;
        private List<BDInstalledSoftware> _InstalledSoftwares;
        /// <summary>
        /// False from construction and at the start of each LoadFile; set true only after a load
        /// completes without throwing.
        /// </summary>
        private bool _Valid;
        private bool _Beta;
        private string _Culture;
        private string _DataFolder;

        public List<BDProductKey> Keys { get { return _Keys; } }
        public List<BDSoftware> Softwares { get { return _Softwares; } }
        public List<BDInstalledSoftware> InstalledSoftwares { get { return _InstalledSoftwares; } }
        public bool Valid { get { return _Valid; } }

        #region "Creation"
        public BDConfiguration()
        {
            _Keys = new List<BDProductKey>();
            _Softwares = new List<BDSoftware>();
            _InstalledSoftwares = new List<BDInstalledSoftware>();
            _Valid = false;
            // The trailing delimiter lets file names be appended directly, as ReadCachedFile and
            // UpdateCachedFile do.
            _DataFolder = Calnoza.Utils.CalnozaUtils.IncludeTrailingPathDelimiter(CalnozaWinUtils.AppDataFolder(CONFIG_CACHE_FOLDER, false));
        }

        public BDConfiguration(bool beta, string culture) : this()
        {
            _Beta = beta;
            _Culture = culture;
            // With no cache file the lists stay empty and Valid stays false until a later load
            // succeeds.
            ReadCachedFile();
        }
        #endregion


        #region "File IO"

        /// <summary>
        /// Loads the cached file if present, passing its text through PrefValidator.Configd before
        /// parsing; UpdateCachedFile stores the service response in that same undecoded form.
        /// Errors are logged, not thrown. A failure in LoadXml leaves the old lists with Valid
        /// false, while a later failure leaves them cleared or partly filled.
        /// </summary>
        public void ReadCachedFile()
        {
            string cachefilename = _DataFolder + CONFIG_CACHE_FILE;
            if (File.Exists(cachefilename))
            {
                using (StreamReader reader = new StreamReader(cachefilename, Encoding.UTF8))
                {
                    try
                    {
                        String xmlUtf8 = reader.ReadToEnd();
                        xmlUtf8 = PrefValidator.Configd(xmlUtf8);
                        LoadFile(_Beta, _Culture, xmlUtf8);
                    }
                    catch (Exception e)
                    {
                        AppUtils.LogError(String.Format("Error reading cached config file {0}: {1}", cachefilename, e.Message));
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Asks the web service for the configuration; a return of 0 means success, and anything
        /// else leaves the cache and lists untouched. The data is written to a temp file, moved
        /// over the cache file, then decoded and loaded. Unlike in ReadCachedFile, exceptions here
        /// reach the caller.
        /// </summary>
        public void UpdateCachedFile()
        {
            string cachefilename = _DataFolder + CONFIG_CACHE_FILE;
            string cachetempfile = _DataFolder + CONFIG_CACHE_TEMP;
            string cmd = PrefValidator.Confige("APPCONFIG");
            string data;

            // The lock object is an interned string literal, so refreshes from any instance in the
            // process run one at a time.
            lock ("ConfigUpdate")
            {
                if (BDServiceConnector.WebService.Command(Environment.MachineName, UserProfile.Email, cmd, out data) == 0)
                {
                    if (!Directory.Exists(_DataFolder))
                    {
                        Directory.CreateDirectory(_DataFolder);
                    }

                    using (StreamWriter fs = new StreamWriter(cachetempfile, false, Encoding.UTF8))
                    {
                        fs.Write(data);
                        fs.Close();
                        if (File.Exists(cachefilename))
                        {
                            File.Delete(cachefilename);
                        }
                        // File.Move fails if the target exists, hence the delete just above.
                        File.Move(cachetempfile, cachefilename);
                        data = PrefValidator.Configd(data);
                        LoadFile(_Beta, _Culture, data);
                    }
                }
            }
        }

        /// <summary>
        /// Requires a Configuration root with a Production child, otherwise it throws before
        /// clearing the lists. With beta, Beta entries are appended after the Production ones;
        /// nothing here merges them, so a product listed in both appears twice. The lists are
        /// sorted by Name, and installs are searched after both trees load so each software gets
        /// its Installation link.
        /// </summary>
        public void LoadFile(Boolean beta, String culture, String xmlUtf8)
        {
            _Valid = false;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlUtf8);

            if (doc[CONFIGURATION_NODENAME] == null || doc[CONFIGURATION_NODENAME]["Production"] == null)
            {
                throw (new Exception("Invalid configuration file - production node mising"));
            }

            _Softwares.Clear();
            _Keys.Clear();
            _InstalledSoftwares.Clear();

            LoadTree(doc[CONFIGURATION_NODENAME]["Production"], culture);
            if (beta)
            {
                if (doc[CONFIGURATION_NODENAME] == null || doc[CONFIGURATION_NODENAME]["Beta"] == null)
                {
                    throw (new Exception("Invalid configuration file - production node mising"));
                }
                LoadTree(doc[CONFIGURATION_NODENAME]["Beta"], culture);
            }
            _Softwares.Sort(new DynamicComparer<BDSoftware>("Name ASC"));
            _Keys.Sort(new DynamicComparer<BDProductKey>("Name ASC"));

            SearchForInstalls(false);
            _InstalledSoftwares.Sort(new DynamicComparer<BDInstalledSoftware>("Name ASC"));

            _Valid = true;
        }

        /// <summary>
        /// Reads one tree, localised by culture. Each Application child under Installs becomes a
        /// BDSoftware and each Product child under Keys becomes a BDProductKey. Entries failing
        /// Valid are dropped without a log line. A missing Installs or Keys node throws; a missing
        /// Keys node throws after this tree's software has already been added.
        /// </summary>
        private void LoadTree(XmlNode config, String culture)
        {

            if (config[SOFTWARE_NODENAME] == null)
            {
                throw (new Exception("Invalid configuration file - Installs node missing"));
            }

            AppUtils.LogDebug("Loading software configuration");
            // Comment and whitespace nodes have names such as #comment, so the name test also
            // excludes them; other element names are ignored.
            foreach (XmlNode node in config[SOFTWARE_NODENAME].ChildNodes)
            {
                // skip comments and other nodes
                if (node.NodeType == XmlNodeType.Comment || node.NodeType == XmlNodeType.Whitespace ||  node.Name != "Application")
                {
                    continue;
                }
                BDSoftware sw = new BDSoftware();
                sw.Load(node, culture);
                if (sw.Valid())
                {
                    _Softwares.Add(sw);
                    AppUtils.LogDebug(string.Format("Valid software {0}({1}) v{2}, {3}, Internal {4}, {5}",
                        sw.Name,
                        sw.Promotion,
                        sw.LatestVersion,
                        sw.TypicalLocation,
                        sw.InternalOnly,
                        sw.InstallUrl
                        ));
                }
            }

            if (config[KEYS_NODENAME] == null)
            {
                throw (new Exception("Invalid configuration file - Keys node missing"));
            }

            XmlElement keysNode = config[KEYS_NODENAME];
            AppUtils.LogDebug("Loading key configuration");

            foreach (XmlNode node in keysNode.ChildNodes)
            {
                // skip comments and other nodes
                if (node.NodeType == XmlNodeType.Comment || node.NodeType == XmlNodeType.Whitespace ||  node.Name != "Product")
                {
                    continue;
                }

                BDProductKey key = new BDProductKey();
                key.Load(node, culture);
                if (key.Valid())
                {
                    Keys.Add(key);
                    AppUtils.LogDebug(string.Format("Valid key {0} {1} Internal {2}", key.ID, key.Name, key.InternalOnly));
                }
            }
        }

        public void UpdateInstalled()
        {
            _InstalledSoftwares.Clear();
            // Each software gets its link again from the search, so one no longer found has none.
            foreach (BDSoftware sw in _Softwares)
            {
                sw.Installation = null;
            }
            SearchForInstalls(false);
            _InstalledSoftwares.Sort(new DynamicComparer<BDInstalledSoftware>("Name ASC"));
            // Persisting replaces the saved Installs list in machine preferences with the fresh
            // scan.
            SaveInstalled();
        }

        /// <summary>
        /// Lists software worth offering: not installed, link-only, with no known latest version,
        /// or with a latest version newer than the installed one. Example: latest 2.1 against
        /// installed 2.0.5 compares greater, so it is listed, while 2.0.5 against 2.0.5 is not.
        /// Internal users see every candidate. External users lose any item they hold no key for
        /// that is internal-only or outside their region.
        /// </summary>
        public List<BDSoftware> GetAvailableSoftware(bool externalUser, string region, BDProtection protection)
        {
            List<BDSoftware> result = new List<BDSoftware>();

            // add any that are not installed or are installed but updates are available
            foreach (BDSoftware sw in _Softwares)
            {
                if (sw.Installation == null || sw.LinkOnly || sw.LatestVersion == "" || CompareVersions(sw.LatestVersion, sw.Installation.Version) > 0)
                {
                    // Because of short-circuiting, CheckForKey runs only for external users;
                    // CheckForAlerts passes null for protection.
                    if (externalUser && !sw.CheckForKey(protection) && (sw.InternalOnly || !sw.AllowedRegion(region))) 
                    {
                        continue;
                    }
                    else
                    {
                        result.Add(sw);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive match on ID, returning the first hit in the list's order, which
        /// LoadFile sorts by name, or null if none; a null id throws.
        /// </summary>
        public BDProductKey GetKey(string id)
        {
            foreach (var key in _Keys)
            {
                if (key.ID.ToLower() == id.ToLower())
                {
                    return key;
                }
            }
            return null;
        }

        #endregion


        #region "Alert checking"
        // Used to check for new stuff or updates
        public void CheckForAlerts(List<BDAlert> result, DateTime lastRun, bool external, string region)
        {
            // Alerts are appended to the caller's list, and each of the two parts is gated by a
            // machine preference that defaults to on.
            if (AppUtils.MachineData.asBool("General/ShowNewSoftwareAlerts", true))
            {

                // add any that were released after the last run
                foreach (BDSoftware sw in GetAvailableSoftware(external, region, null))
                {
                    // Only releases strictly after lastRun are reported. Because the candidates
                    // come from GetAvailableSoftware, software installed at or past its latest
                    // version is not reported, unless it is link-only or has no latest version.
                    if (sw.ReleaseDate.CompareTo(lastRun) > 0)
                    {
                        result.Add(new BDAlert(BDAlertType.NewSoftware,
                            string.Format("New software {0} available", sw.Name),
                            string.Format("Version {0}({1}) of {2} was released on {3:d} and is available for download", sw.LatestVersion, sw.Promotion, sw.Name, sw.ReleaseDate),
                            sw));
                    }
                }
            }

            // add upgrades that are valid
            if (AppUtils.MachineData.asBool("General/ShowUpgradeAlerts", true))
            {
                foreach (BDInstalledSoftware sw in _InstalledSoftwares)
                {
                    // LastUpgradeDetected remembers the version last alerted; it is set only when
                    // an alert is raised, so a non-upgradable install is checked again on every
                    // run.
                    if (sw.LastUpgradeDetected != sw.LatestVersion) // new upgrade
                    {
                        if (sw.Upgradable)
                        {
                            result.Add(new BDAlert(BDAlertType.NewUpgrade,
                                string.Format("Upgrade of {0} available", sw.Name),
                                string.Format("Version {0}({1}) of {2} can be upgraded to version {3}", sw.Version, sw.Promotion, sw.Name, sw.LatestVersion),
                                sw));
                            sw.LastUpgradeDetected = sw.LatestVersion; // so we wont detect this again
                        }
                    }
                }
            }
        }
        #endregion

        #region "Installation routines"

        /// <summary>
        /// Probes three places in turn for each non-link software: Program Files, then the same
        /// path with " (x86)" appended to the Program Files folder, then Programs under local
        /// application data. A place counts only if both the folder and the versioned file exist.
        /// Found installs are recorded with their version and linked back through sw.Installation.
        /// Software not found keeps whatever Installation link it already had.
        /// </summary>
        private void SearchForInstalls(bool showStatus)
        {
            AppUtils.LogDebug("Searching for new installs");
            foreach (BDSoftware sw in _Softwares)
            {
                if (!sw.LinkOnly)
                {
                    if (showStatus)
                    {
                        AppUtils.ShowStatusMessage("Searching for " + sw.Name);
                    }
                    String location = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + sw.TypicalLocation;
                    String vFile = location + "\\" + sw.VersionedFile;

                    // The x86 path is built by appending text, so C:\Program Files becomes
                    // C:\Program Files (x86).
                    if (!Directory.Exists(location) || !File.Exists(vFile))
                    {
                        // Look in x86
                        location = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES) + " (x86)\\" + sw.TypicalLocation;
                        vFile = location + "\\" + sw.VersionedFile;

                        if (!Directory.Exists(location) || !File.Exists(vFile))
                        {
                            vFile = "";
                        }
                    }

                    // This is still true only if neither earlier place matched, because vFile was
                    // cleared after a miss in the second place; when the first place matched, the
                    // third is skipped.
                    if (!Directory.Exists(location) || !File.Exists(vFile))
                    {
                        // Look in the local application data programs folder
                        location = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_LOCAL_APPDATA) + @"\Programs\" + sw.TypicalLocation;
                        vFile = location + "\\" + sw.VersionedFile;

                        if (!Directory.Exists(location) || !File.Exists(vFile))
                        {
                            vFile = "";
                        }
                    }

                    if (vFile != "")
                    {
                        AppUtils.LogDebug(string.Format("Found {0} at {1}", sw.Name, vFile));
                        BDInstalledSoftware inst = new BDInstalledSoftware();
                        inst.Name = sw.Name;
                        inst.Promotion = sw.Promotion;
                        inst.Location = location;
                        // Version stays Unknown and UpToDate stays false when the file type is not
                        // handled or reading fails.
                        inst.Version = "Unknown";
                        inst.LatestVersion = sw.LatestVersion;
                        inst.Description = sw.Description;
                        inst.Software = sw;
                        inst.UpToDate = false;

                        try
                        {
                            // An .exe gives its file version resource, while a .dat or .txt gives
                            // its trimmed first line. The install counts as current when the
                            // product has no latest version or when CompareVersions finds
                            // installed at least equal to latest.
                            if (Path.GetExtension(sw.VersionedFile).ToLower() == ".exe")
                            {
                                FileVersionInfo info = FileVersionInfo.GetVersionInfo(vFile);
                                inst.Version = info.FileVersion;
                                inst.UpToDate = (sw.LatestVersion == "") ? true : BDConfiguration.CompareVersions(inst.Version, sw.LatestVersion) >= 0;
                                inst.LatestVersion = sw.LatestVersion;
                            }
                            else if (Path.GetExtension(sw.VersionedFile).ToLower() == ".dat"  || Path.GetExtension(sw.VersionedFile).ToLower() == ".txt")
                            {
                                using (StreamReader stre = new StreamReader(vFile))
                                {
                                    // An empty file makes ReadLine return null and Trim throw,
                                    // which the catch below logs.
                                    inst.Version = stre.ReadLine().Trim(); // version in first line
                                    inst.UpToDate = (sw.LatestVersion == "") ? true : BDConfiguration.CompareVersions(inst.Version, sw.LatestVersion) >= 0;
                                    inst.LatestVersion = sw.LatestVersion;
                                }
                            }
                            // Update the icon
                            inst.UpdateIcons();
                        }
                        catch (Exception e)
                        {
                            // A failure also skips the icon update, since UpdateIcons is inside
                            // the try; the record may still be added if Valid passes.
                            AppUtils.LogError(string.Format("Error reading the version of {0}: {1}", vFile, e.Message));
                        }

                        AppUtils.LogDebug(string.Format("Checking version {0} is {1}", vFile, inst.Version));
                        if (inst.Valid())
                        {
                            // IndexOf uses BDInstalledSoftware's Equals. An equal record is
                            // replaced so the list holds it once, and the new one goes to the end
                            // until the caller re-sorts.
                            int i = _InstalledSoftwares.IndexOf(inst);
                            if (i > -1)
                            {
                                _InstalledSoftwares.RemoveAt(i);
                            }
                            _InstalledSoftwares.Add(inst);
                            sw.Installation = inst;
                            AppUtils.LogDebug(string.Format("Added installation {0}({1}) v{2}, {3}, {4}", inst.Name, inst.Promotion, inst.Version, inst.Location, inst.UpToDate));
                        }
                    }
                    else
                    {
                        AppUtils.LogDebug(string.Format("Not found {0}", sw.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the Installs node of machine preferences with one child per installed record,
        /// keyed Name|Promotion (for example App|Pro), then writes the store.
        /// </summary>
        private void SaveInstalled()
        {
            AppUtils.LogDebug("Saving current installations");
            Calnoza.Utils.IO.IPreferenceNode pnode = AppUtils.MachineData.NavigatePath(SOFTWARE_NODENAME);
            if (pnode == null)
            {
                pnode = AppUtils.MachineData.AddNew(SOFTWARE_NODENAME);
            }
            pnode.Clear(); // Clear out old stuff

            // write a new copy of the node and subnodes
            foreach (BDInstalledSoftware inst in _InstalledSoftwares)
            {
                Calnoza.Utils.IO.IPreferenceNode childnode = pnode.AddNew(inst.Name + "|" + inst.Promotion);
                inst.Save(childnode);
                AppUtils.LogDebug(string.Format("Saved installation {0}({1}) v{2}, {3}, {4}", inst.Name, inst.Promotion, inst.Version, inst.Location, inst.UpToDate));
            }
            Calnoza.Utils.IO.PreferenceMgr.UpdateStore();
        }
        #endregion

        #region "Internal functions" 
        /// <summary>
        /// Orders two version strings. Equal trimmed text gives 0, and an empty string sorts below
        /// any non-empty one. Otherwise both are parsed as System.Version, with unparseable text
        /// treated as 0.0.0.0. Examples: 1.2 against 1.10 is negative because parts compare as
        /// numbers. 1.2 against 1.2.0 is negative because an absent part counts below 0. A single
        /// number such as 5 does not parse and equals 0.0.0.0. Null input throws on Trim.
        /// </summary>
        public static int CompareVersions(string version1, string version2)
        {
            string v1 = version1.Trim();
            string v2 = version2.Trim();

            if (v1 == v2)
                return 0;
            
            if (v1 != "" && v2 == "")
                return 1;

            if (v2!= "" && v1 == "")
                return -1;

            Version vs1;
            try
            {
                vs1 = new Version(v1);
            }
            catch (Exception)
            {
                vs1 = new Version("0.0.0.0");
            }

            Version vs2;
            try
            {
                vs2 = new Version(v2);
            }
            catch (Exception)
            {
                vs2 = new Version("0.0.0.0");
            }
            return vs1.CompareTo(vs2);
        }
        #endregion
    }
}
