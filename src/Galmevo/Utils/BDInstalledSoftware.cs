/*
 * Holds one installed product: its name, promotion, version, folder, latest known version and last
 * acknowledged upgrade, read from and written to a preference node. It also holds small and large
 * icons, taken from the product's icon or executable file when a BDSoftware is linked. Equality
 * and hashing use name plus promotion, compared case-insensitively. UpgradeDetected and
 * UpdateUpgrade together track whether the current latest version has already been acknowledged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calnoza.WinForms;
using Calnoza.Utils;
using TKageyu.Utils;
using Galmevo.Utils;
using System.Drawing;
using Calnoza.Utils.IO;
using System.IO;
using Galmevo.BlastersDesktop.Properties;

namespace Galmevo.Utils
{
    public class BDInstalledSoftware
    {
        private string _Name;
        private string _Promotion;
        private string _Version;
        private string _Location;
        private bool _UpToDate;
        private string _LatestVersion;
        private string _Description;
        private BDSoftware _Software;
        /// <summary>
        /// The latest version as of the last UpdateUpgrade call.
        /// </summary>
        private string _LastUpgradeDetected;
        private Icon _SmallIcon;
        private Icon _LargeIcon;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Promotion
        {
            get { return _Promotion; }
            set { _Promotion = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public string LatestVersion
        {
            get { return _LatestVersion; }
            set { _LatestVersion = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public bool UpToDate
        {
            get { return _UpToDate; }
            set { _UpToDate = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public BDSoftware Software
        {
            get { return _Software; }
            set { _Software = value; }
        }

        public string LastUpgradeDetected
        {
            get { return _LastUpgradeDetected; }
            set { _LastUpgradeDetected = value; }
        }

        public Icon SmallIcon
        {
            get { return _SmallIcon; }
            set { _SmallIcon = value; }
        }

        public Icon LargeIcon
        {
            get { return _LargeIcon; }
            set { _LargeIcon = value; }
        }

        public bool UpgradeDetected
        {
            // For example, latest "2.1" with last upgrade "2.0" gives true until UpdateUpgrade
            // copies "2.1" across.
            get { return (_LastUpgradeDetected != _LatestVersion); }
        }

        public BDInstalledSoftware()
        {
            _Name = "";
            _Promotion = "";
            _Version = "";
            _Location = "";
            _UpToDate = false;
            _LatestVersion = "";
            _Description = "";
            _LastUpgradeDetected = "";
            // Resource icons are the fallback until UpdateIcons finds better ones.
            _SmallIcon = Galmevo.BlastersDesktop.Properties.Resources.BlastersDesktopMainIcon16x16;
            _LargeIcon = Galmevo.BlastersDesktop.Properties.Resources.BlastersDesktopMainIcon48x48;
         }

        public void Load(IPreferenceNode node)
        {
            // Only the part of the node name before the first '|' is the name. Save does not write
            // Name, because it comes from the node name.
            _Name = node.Name.Split('|')[0];
            _Promotion = node.asString("Promotion", "");
            _Version = node.asString("Version", "");
            _Location = node.asString("Location", "");
            // A missing value defaults to true here, while the constructor starts with false.
            _UpToDate = node.asBool("UpToDate", true);
            _LatestVersion = node.asString("LatestVersion", "");
            _Description = node.asString("Description", "");
            _LastUpgradeDetected = node.asString("LastUpgrade", "");
        }

        public void Save(IPreferenceNode node)
        {
            node.SetValue("Promotion", _Promotion);
            node.SetValue("Version", _Version);
            node.SetValue("Location", _Location);
            node.SetValue("UpToDate", _UpToDate);
            node.SetValue("LatestVersion", _LatestVersion);
            node.SetValue("Description", _Description);
            node.SetValue("LastUpgrade", _LastUpgradeDetected);
        }

        public bool Valid()
        {
            // Requires a non-empty name, promotion and version, and a folder that exists on disk.
            return (!(string.IsNullOrEmpty(_Name) ||
                string.IsNullOrEmpty(_Promotion) ||
                string.IsNullOrEmpty(_Version))) &&
                Directory.Exists(_Location);
        }

        public bool Upgradable
        {
            get { return ((_Software != null) && (!_UpToDate)); }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BDInstalledSoftware)) return false;
            BDInstalledSoftware test = (BDInstalledSoftware)obj;
            // Uses the same key as GetHashCode, so objects that compare equal also hash alike.
            return (test._Name.ToLower() == _Name.ToLower()) && (test.Promotion.ToLower() == _Promotion.ToLower());
        }

        public override int GetHashCode()
        {
            // The '|' keeps pairs apart: "ab" + "c" and "a" + "bc" give different keys.
            return (_Name.ToLower() + "|" + _Promotion.ToLower()).GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("BDInstalledSoftware {0} {1} at {2}", _Name, _Promotion, _Location);
        }

        public void UpdateUpgrade()
        {
            _LastUpgradeDetected = _LatestVersion;
        }

        public void UpdateIcons()
        {
            // Uses IconFile, or else ProcessName, inside Location. It returns without change if no
            // software is linked, neither name is set, the file is missing or the extension is
            // unsupported.
            if (Software == null) return;
            string filename;

            if (Software.IconFile != "")
            {
                filename = _Location + "\\" + _Software.IconFile;
            }
            else if (_Software.ProcessName != "")
            {
                filename = _Location + "\\" + _Software.ProcessName;
            }
            else return;
            if (!File.Exists(filename)) return;

            // Smallest version...
            int smallIndex = -1;        // Index of the smallest icon.
            // Starts high so the first icon always sets it.
            int lowest = 1000;      // Shortest icon so far.
            int tallest = 0;    // Tallest icon so far.
            int largeIndex = -1;      // Index of the largest icon.
            List<Icon> icons = new List<Icon>();

            if (Path.GetExtension(filename).ToLower() == ".ico")
            {
                // Load the list of icons from the file.
                Icon file = new Icon(filename);
                foreach (Icon i in IconExtractor.SplitIcon(file))
                {
                    // Because of >= and <=, the last icon of a given height wins. With a single
                    // size, both indexes point to the same icon.
                    if (i.Height >= tallest) { tallest = i.Height; largeIndex = icons.Count; }
                    if (i.Height <= lowest) { lowest = i.Height; smallIndex = icons.Count; }
                    icons.Add(i);
                }
                file.Dispose();
            }

            else if ((Path.GetExtension(filename).ToLower() == ".exe") ||
                    (Path.GetExtension(filename).ToLower() == ".dll"))
            {
                using (var exe = new IconExtractor(filename))
                {
                    // Load the list of icons from the file.
                    for (int i = 0; i < exe.IconCount; i++)
                    {
                        Icon group = exe.GetIcon(i);
                        // SplitIcon breaks an icon group into its separate sizes.
                        foreach (Icon j in IconExtractor.SplitIcon(group))
                        {
                            if (j.Height >= tallest) { tallest = j.Height; largeIndex = icons.Count; }
                            if (j.Height <= lowest) { lowest = j.Height; smallIndex = icons.Count; }
                            icons.Add(j);
                        }
                        group.Dispose();
                        // If we found the icons we want then stop and apply.
                        if ((smallIndex != -1) && (largeIndex != -1) && (smallIndex != largeIndex)) break;
                    }
                }
            }
            else return; // Unsupported file type.

            // Both icons are replaced even if they are the same icon.
            if ((smallIndex != -1) && (largeIndex != -1))
            {
                _LargeIcon = icons[largeIndex];
                _SmallIcon = icons[smallIndex];                
            }
            // The icons not chosen are released.
            foreach (Icon i in icons)
            {
                // Comparison is by reference, so only the two icons kept are left undisposed.
                if (i != _LargeIcon && i != _SmallIcon) i.Dispose();
            }
        }
    }
}
