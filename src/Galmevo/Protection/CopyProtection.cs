using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Microsoft.Win32;

using Calnoza.WinForms;
using Galmevo.Utils;
using static Galmevo.Utils.WebServiceConnector;

namespace Galmevo.Protection
{
    /// <summary>
    /// The licence state of one product on this machine, for the licence dialog. The installation
    /// record is the desktop's install.dat (BDInstallationID) and the key of each product is its
    /// &lt;ProductID&gt;.dat (BDProductInstallKey), so keys activated in the Blaster's Desktop are valid here.
    /// </summary>
    public class CopyProtection
    {
        /// <summary>
        /// The licence codes of an activation key (ActivationKey.LicenceCode).
        /// </summary>
        public enum LicenceType { PERMANENT = 1, EXPIRYDATE = 2, DAYSFROMACTIVATION = 3, DAYSFROMREQUEST = 4 }

        public static readonly DateTime BaseDate = new DateTime(2006, 1, 1);

        // Typable characters: no I, O, 0 or 1, which are easily mistaken for each other.
        private const string KEYCHARS = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private const string REGISTRY_KEY = @"Software\Galmevo\Protection";

        private BDInstallationID _Install;

        public string[] _SearchIDs;
        public string _ProductID = "";
        public string TrialProductID = "";
        public int TrialPeriod;
        public ProductKey _ProductKey = new ProductKey();
        public ActivationKey _ActivationKey = new ActivationKey();
        public ActivationRequest _ActivationRequest = new ActivationRequest();
        public ActivationRequest _NewActivateReq = new ActivationRequest();
        public int _InstallDate;
        public string _ProductOptions = "";
        public string _ProtectFirstName = "";
        public string _ProtectLastName = "";
        public string _ProtectEmail = "";
        public string _ProtectOrganisation = "";
        public string _ProtectCountry = "";
        public bool _ProtectUseWeb;

        public byte[] _InstallationID { get { return _Install.ID; } }
        public Guid _InstallGUID { get { return _Install._InstallGUID; } }
        public DateTime _LastTimeStamp { get { return _Install._LastTimeStamp; } }

        public CopyProtection()
        {
            _Install = new BDInstallationID(false);
            if (File.Exists(BDInstallationID.InstallFile()) && _Install.LoadFile() == 0)
                _Install.SetInstallationID();
        }

        #region Block encoding

        /// <summary>
        /// Encodes len bytes as typable characters, 5 bits each, in groups of group characters
        /// joined by '-'. 14 bytes give 23 characters, 28 with the dashes.
        /// </summary>
        public static void EncodeBlock(int len, int group, byte[] data, out string text)
        {
            StringBuilder raw = new StringBuilder();
            int value = 0, bits = 0;
            for (int i = 0; i < len; i++)
            {
                value = (value << 8) | data[i];
                bits += 8;
                while (bits >= 5)
                {
                    bits -= 5;
                    raw.Append(KEYCHARS[(value >> bits) & 31]);
                }
                value &= (1 << bits) - 1;
            }
            if (bits > 0)
                raw.Append(KEYCHARS[(value << (5 - bits)) & 31]);
            for (int i = raw.Length - raw.Length % group - (raw.Length % group == 0 ? group : 0); i > 0; i -= group)
                raw.Insert(i, '-');
            text = raw.ToString();
        }

        /// <summary>
        /// Reverse of EncodeBlock; dashes, spaces and case are ignored. False, with data unchanged,
        /// for a wrong length or a character outside the set.
        /// </summary>
        public static bool DecodeBlock(int len, ref byte[] data, string text)
        {
            string raw = text.Replace("-", "").Replace(" ", "").ToUpper();
            if (raw.Length != (len * 8 + 4) / 5)
                return false;
            byte[] block = new byte[len];
            int value = 0, bits = 0, n = 0;
            foreach (char c in raw)
            {
                int v = KEYCHARS.IndexOf(c);
                if (v < 0)
                    return false;
                value = (value << 5) | v;
                bits += 5;
                if (bits >= 8)
                {
                    bits -= 8;
                    block[n++] = (byte)(value >> bits);
                    value &= (1 << bits) - 1;
                }
            }
            Buffer.BlockCopy(block, 0, data, 0, len);
            return true;
        }

        /// <summary>
        /// CRC-16 (CCITT, start 0xFFFF) of the first len bytes.
        /// </summary>
        public static ushort CRC16Blk(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int b = 0; b < 8; b++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        public static bool CheckForZero(byte[] data, int len)
        {
            for (int i = 0; i < len; i++)
            {
                if (data[i] != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One char per byte, up to the first zero byte, so short product codes come back unpadded.
        /// </summary>
        public static string BlockToString(byte[] data, int len)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < len && data[i] != 0; i++)
                s.Append((char)data[i]);
            return s.ToString();
        }

        public static void StringToBlock(ref byte[] data, int len, string s)
        {
            for (int i = 0; i < len; i++)
                data[i] = i < s.Length ? (byte)s[i] : (byte)0;
        }

        /// <summary>
        /// Unmasks an activation key in place. The mask is an XOR, so the same call masks it again.
        /// </summary>
        public static void ux(ref ActivationKey key)
        {
            byte[] mask = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(typeof(ActivationKey).FullName));
            for (int i = 0; i < 20; i++)
                key.data[i] ^= mask[i % 16];
        }

        #endregion

        #region Settings

        /// <summary>
        /// The user details of the last online activation and whether the licence is checked online
        /// (by default when the program uses the internet).
        /// </summary>
        public void ReadRegistryData(bool useInternet)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
            {
                _ProtectFirstName = (string)key.GetValue("FirstName", "");
                _ProtectLastName = (string)key.GetValue("LastName", "");
                _ProtectEmail = (string)key.GetValue("Email", "");
                _ProtectOrganisation = (string)key.GetValue("Organisation", "");
                _ProtectCountry = (string)key.GetValue("Country", "");
                _ProtectUseWeb = Convert.ToBoolean(key.GetValue("UseWeb", useInternet));
            }
        }

        public void WriteRegistryData()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
            {
                key.SetValue("FirstName", _ProtectFirstName);
                key.SetValue("LastName", _ProtectLastName);
                key.SetValue("Email", _ProtectEmail);
                key.SetValue("Organisation", _ProtectOrganisation);
                key.SetValue("Country", _ProtectCountry);
                key.SetValue("UseWeb", _ProtectUseWeb.ToString());
            }
        }

        #endregion

        #region Protection store

        /// <summary>
        /// The later of the clock and the last recorded use, so setting the clock back gains nothing.
        /// </summary>
        public DateTime Today()
        {
            return DateTime.Now.CompareTo(_LastTimeStamp) < 0 ? _LastTimeStamp : DateTime.Now;
        }

        public void SetInstallationID()
        {
            _Install.SetInstallationID();
        }

        /// <summary>
        /// Forgets the product state before it is loaded again.
        /// </summary>
        public void vf()
        {
            _ProductKey = new ProductKey();
            _ActivationKey = new ActivationKey();
            _ActivationRequest = new ActivationRequest();
            _NewActivateReq = new ActivationRequest();
            _ProductOptions = "";
            _InstallDate = 0;
        }

        /// <summary>
        /// Loads the installation record, or creates it on the first run. Codes are those of
        /// BDInstallationID: 1 locked or unreadable, 2 unreadable record replaced by a new one (a
        /// warning, true), 3 unknown format, 4 not writable.
        /// </summary>
        public bool vb(out int code)
        {
            if (File.Exists(BDInstallationID.InstallFile()))
                code = _Install.LoadFile();
            else
            {
                _Install._InstallGUID = Guid.NewGuid();
                _Install._LastTimeStamp = DateTime.Now;
                code = _Install.SaveFile();
            }
            if (code == 2)
                return _Install.SaveFile() == 0;
            return code == 0;
        }

        /// <summary>
        /// Sets the installation ID and the product's install day (recorded on its first run), and
        /// stores the last use time. Code 5: a damaged install day.
        /// </summary>
        public bool vc(out int code)
        {
            _Install.SetInstallationID();
            int i = _Install._InstallDates.IndexOfName(_ProductID);
            if (i < 0)
            {
                _Install._InstallDates.Text = (_Install._InstallDates.Text.Trim() + "\r\n" + _ProductID + "=" + Today().Subtract(BaseDate).Days).Trim();
                i = _Install._InstallDates.IndexOfName(_ProductID);
            }
            string entry = _Install._InstallDates.ByIndex(i);
            if (!int.TryParse(entry.Substring(entry.IndexOf('=') + 1), out _InstallDate))
            {
                code = 5;
                return false;
            }
            code = _Install.SaveFile();
            return code == 0;
        }

        /// <summary>
        /// Loads the key of the product, or of the first search ID that has one. Code 4: an
        /// unreadable key file.
        /// </summary>
        public bool vd(out int code)
        {
            code = 0;
            List<string> ids = new List<string> { _ProductID };
            if (_SearchIDs != null)
                ids.AddRange(_SearchIDs);
            foreach (string id in ids)
            {
                if (!File.Exists(BDProductInstallKey.KeyFile(id)))
                    continue;
                BDProductInstallKey key = new BDProductInstallKey(BDProductInstallKey.KeyFile(id));
                if (!key.Valid())
                {
                    code = 4;
                    return false;
                }
                _ProductID = key.ProductID;
                _ProductKey = key.ProductKey;
                _ActivationRequest = key.ActivationRequest;
                _ActivationKey = key.ActivationKey;
                _NewActivateReq = key.NewActivateReq;
                _ProductOptions = key.Options;
                break;
            }
            return true;
        }

        /// <summary>
        /// Saves the installation record and, once a key is entered, the product's key file.
        /// </summary>
        public bool ve(out int code)
        {
            code = _Install.SaveFile();
            if (code == 0 && !_ProductKey.IsEmpty())
            {
                BDProductInstallKey key = new BDProductInstallKey();
                key.ProductID = _ProductID;
                key.ProductKey = _ProductKey;
                key.ActivationRequest = _ActivationRequest;
                key.ActivationKey = _ActivationKey;
                key.NewActivateReq = _NewActivateReq;
                key.Options = _ProductOptions;
                code = key.SaveFile();
            }
            return code == 0;
        }

        /// <summary>
        /// A new activation request: installation ID, today's day number and CRC.
        /// </summary>
        public ActivationRequest vg()
        {
            ActivationRequest request = new ActivationRequest();
            Buffer.BlockCopy(_InstallationID, 0, request.data, 0, 16);
            request.RequestSeq = (ushort)Today().Subtract(BaseDate).Days;
            request.CRC = CRC16Blk(request.data, 18);
            return request;
        }

        public ActivationRequest GetActivationRequest()
        {
            return _ActivationRequest.IsEmpty() ? vg() : _ActivationRequest;
        }

        /// <summary>
        /// Checks an activation key against its request. Codes: 7 clock set back, 3 request not valid
        /// for this installation, 1 key not readable, 2 key not made for this key and request, 4
        /// licence expired. futureDays: days left until expiry.
        /// </summary>
        public bool vh(out int code, ActivationRequest request, ActivationKey key, out int futureDays)
        {
            futureDays = 0;
            code = 7;
            if (DateTime.Now.CompareTo(_LastTimeStamp) < 0)
                return false;
            code = 3;
            if (request.IsEmpty() || !request.Valid() || !request.InstallationID.SequenceEqual(_InstallationID))
                return false;
            code = 1;
            if (key.IsEmpty() || !key.Valid())
                return false;
            code = 2;
            if (!key.Valid(_InstallationID, _ProductKey, request, BaseDate))
                return false;
            code = 4;
            if (!key.Valid(_InstallationID, _ProductKey, request, Today()))
                return false;

            ActivationKey sc = new ActivationKey(key);
            ux(ref sc);
            int today = Today().Subtract(BaseDate).Days;
            switch ((LicenceType)sc.LicenceCode)
            {
                case LicenceType.EXPIRYDATE:
                    futureDays = sc.DataVal - today;
                    break;
                case LicenceType.DAYSFROMACTIVATION:
                    futureDays = sc.DataVal + (key.FirstActivation > 0 ? key.FirstActivation : request.RequestSeq) - today;
                    break;
                case LicenceType.DAYSFROMREQUEST:
                    futureDays = sc.DataVal + request.RequestSeq - today;
                    break;
                default:
                    futureDays = int.MaxValue;
                    break;
            }
            code = 0;
            return true;
        }

        #endregion

        #region Licence web service

        /// <summary>
        /// Online activation of the entered key for this request. The reply's extra string is the
        /// activation key, its Token the day of the first activation. Codes: 1 no connection,
        /// 2 timeout, 3 refused by the server, 4 reply not understood (debugMessage).
        /// </summary>
        public bool vk(out int code, ActivationRequest request, string firstName, string lastName, string email, string organisation, out int activationToken, out string debugMessage)
        {
            activationToken = 0;
            string extra = "";
            XmlElement root;
            try
            {
                root = Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.PerformActivation(_ProductKey.ToString(), request.ToString(), firstName, lastName, email, organisation, Environment.MachineName, Environment.UserName, out extra)));
            }
            catch (Exception ex)
            {
                code = ServiceError(ex, out debugMessage);
                return false;
            }
            if (!Utilities.GetStandardResponseCodes(root, out code, out debugMessage))
            {
                code = 3;
                return false;
            }
            if (!DecodeBlock(20, ref _ActivationKey.data, extra))
            {
                code = 4;
                debugMessage = extra;
                return false;
            }
            int.TryParse(Utilities.GetResponseValue(root, "Token"), out activationToken);
            _ProtectUseWeb = true;
            return true;
        }

        /// <summary>
        /// Online check of the stored activation; the server may send a renewed key. Codes: 1 no
        /// connection, 2 timeout, 3 refused (msg), 4 reply not understood, 6 and 9 the server
        /// revoked the activation.
        /// </summary>
        public bool vl(out int code, out string msg)
        {
            string extra = "";
            XmlElement root;
            try
            {
                root = Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.RefreshActivation(_ProductKey.ToString(), _ActivationRequest.ToString(), Environment.UserName, out extra)));
            }
            catch (Exception ex)
            {
                code = ServiceError(ex, out msg);
                return false;
            }
            if (!Utilities.GetStandardResponseCodes(root, out code, out msg))
            {
                if (code != 6 && code != 9)
                    code = 3;
                return false;
            }
            if (extra != "" && !DecodeBlock(20, ref _ActivationKey.data, extra))
            {
                code = 4;
                msg = extra;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Online release of the activation on this machine; on success the activation is cleared
        /// as by vn. Codes as vl.
        /// </summary>
        public bool vm(out int code, out string msg)
        {
            string serial;
            EncodeBlock(16, 4, _InstallationID, out serial);
            XmlElement root;
            try
            {
                root = Utilities.CreateXMLDocument(Utilities.MakeXMLCompliant(WebService.ReleaseActivation(_ProductKey.ToString(), serial, Environment.UserName)));
            }
            catch (Exception ex)
            {
                code = ServiceError(ex, out msg);
                return false;
            }
            if (!Utilities.GetStandardResponseCodes(root, out code, out msg))
            {
                code = 3;
                return false;
            }
            vn();
            return true;
        }

        private static int ServiceError(Exception ex, out string message)
        {
            if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.Timeout)
            {
                message = ex.Message;
                return 2;
            }
            if (InternetConnection.CheckServiceException(ex, out message))
                return 1;
            message = ex.ToString();
            return 4;
        }

        #endregion

        /// <summary>
        /// Manual deactivation: the activation is dropped here; the key stays for a new activation.
        /// </summary>
        public void vn()
        {
            _ActivationKey = new ActivationKey();
            _ActivationRequest = new ActivationRequest();
            _NewActivateReq = new ActivationRequest();
            int code;
            ve(out code);
        }

        /// <summary>
        /// Removes the product's key file. The install day stays, so a trial does not start again.
        /// </summary>
        public void ClearAppData()
        {
            string file = BDProductInstallKey.KeyFile(_ProductID);
            if (File.Exists(file))
                File.Delete(file);
            vf();
        }

        public string[] GetProtectionFileList()
        {
            string folder = CalnozaWinUtils.AppDataFolder(BDInstallationID.COPYPROT_FOLDER, false);
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        /// <summary>
        /// True when this product ID has a key activated for this installation.
        /// </summary>
        public bool CheckProductKey(string productID)
        {
            string file = BDProductInstallKey.KeyFile(productID);
            if (!File.Exists(file))
                return false;
            BDProductInstallKey key = new BDProductInstallKey(file);
            key.LastTimeStamp = _LastTimeStamp;
            return key.ValidActivation(_InstallationID);
        }
    }
}
