using Calnoza.WinForms;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace Galmevo.Utils
{
    /// <summary>
    /// Summary description for UserProfile.
    /// </summary>
    public class UserProfile
    {
        static public string FirstName
        {
            get
            {
                return Instance.data.FirstName;
            }
            set
            {
                Instance.data.FirstName = value;
            }
        }
        static public string LastName
        {
            get
            {
                return Instance.data.LastName;
            }
            set
            {
                Instance.data.LastName = value;
            }
        }
        static public string Email
        {
            get
            {
                return Instance.data.Email;
            }
            set
            {
                Instance.data.Email = value;
            }
        }
        static public string Organisation
        {
            get
            {
                return Instance.data.Organisation;
            }
            set
            {
                Instance.data.Organisation = value;
            }
        }
        static public string RegionCode
        {
            get
            {
                return Instance.data.RegionCode;
            }
            set
            {
                Instance.data.RegionCode = value;
            }
        }

        static public UserProfileData Data
        {
            get
            {
                return Instance.data;
            }
            set
            {
                Instance.data.Assign(value);
            }
        }

        UserProfileData data;

        static public UserProfile Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        UserProfile()
        {
            data = new UserProfileData();
            data.Load();
        }

        static public void Save()
        {
            Instance.data.Save();
        }

        static public bool IsValid()
        {
            return Instance.data.IsValid() == 0;
        }

        static public bool Validate()
        {
            if (!IsValid())
            {
                AppUtils.HideSplashFormImmediate();
                if (!Forms.frmUserProfileDlg.Execute(null, Instance.data, true))
                    return false;
                else
                    Save();
            }

            return true;
        }

        #region Nested type: Nested

        class Nested
        {
            internal static readonly UserProfile instance = new UserProfile();
        }

        #endregion
    }

    #region UserProfileData

    public class UserProfileData
    {
        string firstName;
        string lastName;
        string email;
        string organisation;
        string regionCode;

        public const string MUTEX_USERPROFILE = @"Global\{232744AB-BE43-4981-B4AF-8B6CB271EDBC}";

        [DllImport("shell32.dll", SetLastError = true)]
        internal static extern bool SHGetSpecialFolderPath(IntPtr hwnd, StringBuilder pszPath, int csidl,
                                                           bool fCreate);

        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }

        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }

        public string Organisation
        {
            get
            {
                return organisation;
            }
            set
            {
                organisation = value;
            }
        }

        public string RegionCode
        {
            get
            {
                return regionCode;
            }
            set
            {
                regionCode = value;
            }
        }

        public UserProfileData()
        {
            firstName = "";
            lastName = "";
            email = "";
            organisation = "";
            regionCode = "";
        }

        public void Assign(UserProfileData data)
        {
            firstName = data.firstName;
            lastName = data.lastName;
            email = data.email;
            organisation = data.organisation;
            regionCode = data.regionCode;
        }

        public const string PREF_NODENAME = "Protection";
        public const string PREF_FIRSTNAME = "UserFirstName";
        public const string PREF_LASTNAME = "UserLastName";
        public const string PREF_ORGANISATION = "UserOrganisation";
        public const string PREF_REGION = "UserRegion";
        public const string PREF_EMAIL = "UserEmail";

        string FileLocation()
        {
            StringBuilder sb = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, sb, 0x23, true);
            return sb.ToString() + e.vt(22717);
        }

        string GetXmlValue(XmlNode root, string key, string def)
        {
            if (root[key] == null)
                return def;

            return root[key].InnerText;
        }

        internal void Load()
        {
            using (Mutex mutex = new Mutex(false, e.vt(22683)))
            {
                bool mutexLocked = false;
                try
                {
                    try
                    {
                        mutexLocked = mutex.WaitOne(TimeSpan.FromSeconds(5), false);
                    }
                    catch (AbandonedMutexException)
                    {
                        AppUtils.LogError(e.vt(22729));
                        mutexLocked = true;
                    }

                    if (!mutexLocked)
                    {
                        AppUtils.LogError(e.vt(22565));
                        return;
                    }


                    string sfile = FileLocation();

                    if (File.Exists(sfile))
                    {
                        XmlDocument xmlDoc = new XmlDocument();

                        using (FileStream fs = new FileStream(sfile, FileMode.Open, FileAccess.Read,
                                                              FileShare.Read))
                        {
                            try
                            {
                                xmlDoc.Load(fs);
                            }
                            catch (XmlException ex)
                            {
                                // A damaged file reads as no profile, so the profile is asked for again.
                                AppUtils.LogError(ex.Message);
                            }
                            finally
                            {
                                fs.Close();
                            }

                            XmlNode root = xmlDoc[e.vt(22550)];

                            if (root != null)
                            {
                                firstName = GetXmlValue(root, e.vt(22626), "");
                                lastName = GetXmlValue(root, e.vt(22640), "");
                                email = GetXmlValue(root, e.vt(22655), "");
                                organisation = GetXmlValue(root, e.vt(22601), "");
                                regionCode = GetXmlValue(root, e.vt(22616), "");
                            }
                        }
                    }

                    if ("" == firstName &&
                        "" == lastName &&
                        "" == email &&
                        "" == organisation &&
                        "" != AppUtils.UserData.asString(e.vt(22949), ""))
                    {
                        firstName = AppUtils.UserData.asString(e.vt(22949), "");
                        lastName = AppUtils.UserData.asString(e.vt(22972), "");
                        email = AppUtils.UserData.asString(e.vt(22932), "");
                        organisation = AppUtils.UserData.asString(e.vt(23019), "");

                        if ("" != firstName)
                            Store();
                    }

                    // check to see if there is data in registry, use that instead
                    if ("" == firstName &&
                        "" == lastName &&
                        "" == email &&
                        "" == organisation)
                    {
                        try
                        {
                            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(e.vt(22983));

                            if (key != null)
                            {
                                firstName = (string)key.GetValue(e.vt(22817), "");
                                lastName = (string)key.GetValue(e.vt(22827), "");
                                email = (string)key.GetValue(e.vt(22834), "");
                                organisation = (string)key.GetValue(e.vt(22840), "");

                                if ("" != firstName)
                                    Store();
                                key.Close();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    if (mutexLocked)
                        mutex.ReleaseMutex();
                }
            }
        }

        void XmlWriteString(XmlTextWriter xml, string name, string text)
        {
            xml.WriteStartElement(name);
            xml.WriteString(text);
            xml.WriteEndElement();
        }

        internal void Store()
        {
            using (XmlTextWriter xml = new XmlTextWriter(FileLocation(),Encoding.UTF8))
            {
                xml.WriteStartDocument();
                xml.WriteStartElement(e.vt(22550));

                XmlWriteString(xml, e.vt(22626), firstName);

                XmlWriteString(xml, e.vt(22640), lastName);
                XmlWriteString(xml, e.vt(22655), email);
                XmlWriteString(xml, e.vt(22601), organisation);
                XmlWriteString(xml, e.vt(22616), regionCode);

                xml.WriteEndDocument();
                xml.Close();
            }
        }

        public bool Save()
        {
            using (Mutex mutex = new Mutex(false, e.vt(22683)))
            {
                bool mutexLocked = false;
                try
                {
                    try
                    {
                        mutexLocked = mutex.WaitOne(TimeSpan.FromSeconds(5), false);
                    }
                    catch (AbandonedMutexException)
                    {
                        AppUtils.LogError(e.vt(22729));
                        mutexLocked = true;
                    }

                    if (!mutexLocked)
                    {
                        AppUtils.LogError(e.vt(22565));
                        return false;
                    }

                    Store();
                }
                finally
                {
                    if (mutexLocked)
                        mutex.ReleaseMutex();
                }
            }
            return true;
        }

        public int IsValid()
        {
            if (firstName.Length < 2)
                return 1;

            if (lastName.Length < 2)
                return 2;

            if (organisation.Length < 2)
                return 4;

            if (regionCode.Length < 2)
                return 5;

            if (email.Length < 6)
                return 3;

            Regex re = new Regex(e.vt(22791));
            if (!re.IsMatch(email))
                return 3;

            return 0;
        }
    }

    #endregion
}
