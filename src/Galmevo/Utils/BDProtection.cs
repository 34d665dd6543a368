/*
 * Manages the application's product licence keys on this machine. The constructor loads every
 * saved key file from the Protection app-data folder and checks it against the machine's
 * installation identity, and the Valid methods then report whether the desktop, admin or beta
 * product is activated here. New keys come either from a typed key string (AddKey) or from the web
 * service (ActivateProduct, ActivateDesktop). RefreshActivations later sends the pending
 * activation requests to the server and rewrites each key from the replies. All methods share the
 * in-memory key list and the installation ID, and failures come back as integer codes rather than
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using Galmevo.Protection;
using Galmevo.BlastersDesktop.Classes;
using Calnoza.WinForms;
using System.Xml.Serialization;
using Calnoza.Utils;

namespace Galmevo.Utils
{
    // Contains all keys and methods for checking installation and protection of application.

    public class BDProtection
    {
        /// <summary>
        /// BDESKTOP_PRODUCTID is the key that the other checks hang on: BDValid looks it up, and
        /// BDAdminValid, BDBetaValid, ActivateProduct and GetAvailableKeys all depend on BDValid.
        /// </summary>
        public const string BDESKTOP_PRODUCTID = "BLTDSK"; // default product key
        public const string BDESKTOP_PRODUCTID_INTERNAL = "BLTDSKI";
        public const string BDESKTOP_PRODUCTID_BETA = "BLTDSKB";
        public const string BDESKTOP_ADMINID = "BLTDSKA";
        /// <summary>
        /// Its ID bytes are what ValidActivation checks each key against and what permanent-licence
        /// requests carry, and its last timestamp is stamped onto every key that is loaded or
        /// created.
        /// </summary>
        private BDInstallationID _InstallID; // current machine map
        /// <summary>
        /// Held keys, in ascending ProductID order after CheckKeys; keys added later are appended
        /// without re-sorting, and GetProduct returns the first key with a matching ID.
        /// </summary>
        private List<BDProductInstallKey> _ProductKeys;

        public List<BDProductInstallKey> ProductKeys { get { return _ProductKeys; } }
        public BDInstallationID InstallID { get { return _InstallID; } }


        /// <summary>
        /// The installation ID must be built before CheckKeys runs, because every loaded key is
        /// licence-checked against it.
        /// </summary>
        public BDProtection()
        {
            _InstallID = new BDInstallationID();
            _ProductKeys = new List<BDProductInstallKey>();
            CheckKeys();
        }
        /// <summary>
        /// Rebuilds the key list from disk, and calling it can delete files. Each .dat file except
        /// install.dat is loaded and checked with CheckLicence. A file that fails Valid, or that is
        /// valid but has Expired status, is logged, shown in a warning box and deleted. Any other
        /// key is kept.
        /// </summary>
        public void CheckKeys()
        {
            _ProductKeys.Clear();
            if (_ProductKeys.Count == 0)
            {
                string[] files = Directory.GetFiles(CalnozaWinUtils.AppDataFolder("Protection", false), "*.dat");
                AppUtils.LogDebug("Loading product key files");
                foreach (string file in files)
                {
                    // The name is lowered before comparing, so INSTALL.DAT is skipped as well.
                    if (Path.GetFileName(file).ToLower() != "install.dat")
                    {
                        BDProductInstallKey product = new BDProductInstallKey(file);
                        // CheckLicence runs before LastTimeStamp is copied from the installation
                        // ID, and Valid is only asked afterwards.
                        product.CheckLicence(_InstallID);
                        product.LastTimeStamp = _InstallID._LastTimeStamp;
                        if (product.Valid())
                        {
                            // An expired key is treated like an invalid one: its file is removed
                            // rather than kept as an inactive entry.
                            if (product.Status == BDProductInstallKeyStatus.Expired)
                            {
                                AppUtils.LogError(string.Format("Expired product key {0} deleted", file));
                                MessageBoxEnh.Show(string.Format("Expired product key {0} deleted", file), "Protection check", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                File.Delete(file);                              
                            }
                            else
                            {
                                AppUtils.LogDebug("  Key added " + product.ToString());
                                _ProductKeys.Add(product);
                            }
                        }
                        else
                        {
                            AppUtils.LogError(string.Format("Invalid product key {0} deleted", file));
                            MessageBoxEnh.Show(string.Format("Invalid product key {0} deleted", file), "Protection check", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            File.Delete(file);
                        }
                    }
                }

            }
            _ProductKeys.Sort(new DynamicComparer<BDProductInstallKey>("ProductID ASC"));
        }
        /// <summary>
        /// Copies display names from the configuration onto the held keys; a key whose ID the
        /// configuration does not know keeps its current name.
        /// </summary>
        public void UpdateKeyNames(BDConfiguration config)
        {
            foreach (BDProductInstallKey p in _ProductKeys)
            {
                BDProductKey pk = config.GetKey(p.ProductID);
                if (pk != null)
                    p.Name = pk.Name;

            }
        }
        /// <summary>
        /// Offers the enabled configured products the user does not yet hold in any status. When
        /// the desktop licence is valid, internal-only and region-limited products are offered too.
        /// Otherwise a product must be non-internal and allowed for the user's region code.
        /// </summary>
        public List<BDProductKey> GetAvailableKeys(BDConfiguration config)
        {
            List<BDProductKey> list = new List<BDProductKey>();
            foreach (BDProductKey key in config.Keys)
            {
                if (key.Enabled)
                {
                    if (BDValid() || (!key.InternalOnly  && key.AllowedRegion(UserProfile.RegionCode)))
                    {
                        if (GetProduct(key.ID) == null)
                            list.Add(key);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Linear search by exact, case-sensitive ID; returns null when no key matches.
        /// </summary>
        public BDProductInstallKey GetProduct(string productID)
        {
            foreach (BDProductInstallKey p in _ProductKeys)
            {
                if (p.ProductID == productID) return p;
            }
            return null;
        }
        /// <summary>
        /// Returns false and does nothing when the ID is not held; otherwise the key leaves the
        /// list before its own Delete runs.
        /// </summary>
        public bool DeleteKey(string productID)
        {
            BDProductInstallKey key = GetProduct(productID);
            if (key != null)
            {
                _ProductKeys.Remove(key);
                key.Delete();
                return true;
            }
            return false;          
        }
        public BDProductInstallKey GetBDProduct()
        {
            string pk = BDESKTOP_PRODUCTID;
            return GetProduct(pk);
        }
        /// <summary>
        /// check there is a valid installation of BDESKTOP_PRODUCT and it is active on this machine
        /// </summary>
        /// <returns>true if BDESKTOP_PRODUCT is detected</returns>
        public bool BDValid()
        {
            BDProductInstallKey p = GetBDProduct();
            return p != null && p.ValidActivation(_InstallID.ID);
        }
        /// <summary>
        /// An admin key alone is not enough: the desktop licence must also be valid and the admin
        /// key activated for this installation ID.
        /// </summary>
        public bool BDAdminValid()
        {
            BDProductInstallKey admin = GetProduct(BDESKTOP_ADMINID);
            return BDValid()&& admin != null && admin.ValidActivation(_InstallID.ID);
        }
        /// <summary>
        /// Same rule as admin: the beta key counts only alongside a valid desktop licence.
        /// </summary>
        public bool BDBetaValid()
        {
            BDProductInstallKey beta = GetProduct(BDESKTOP_PRODUCTID_BETA);
            return BDValid() && beta != null && beta.ValidActivation(_InstallID.ID);
        }
        /// <summary>
        /// Wraps one pass-key request to the authentication service. Any exception, including a
        /// timeout, is logged and turned into an empty string, which Authenticate takes as failure.
        /// </summary>
        private class Authenticator
        {
            internal string DoAuthenicate(string server)
            {
                try
                {
                    Galmevo.BlastersDesktop.BMSAuthenticate.AuthService service = new Galmevo.BlastersDesktop.BMSAuthenticate.AuthService();
                    InternetConnection.SetProxy(service);
                    // The server setting supplies only the host part; the scheme and service path
                    // are fixed here.
                    service.Url = "https://" + server + "/BMSAuthenticate/AuthService.asmx";
                    service.Timeout = AppConfig.WebServiceTimeout;
                    AppUtils.LogInfo("Attempting to authenticate using " + service.Url);
                    AppUtils.LogDebug("Attempting to authenticate using proxy " + InternetConnection.Instance.ProxyCredentials.ToString());
                    return service.CreatePassKey(Environment.MachineName, UserProfile.Email);
                }
                catch (Exception ex)
                {
                    AppUtils.LogInfo("DoAuthenicate exception raised " + ex.ToString());
                    return "";
                }
            }
        }
        /// <summary>
        /// Tries the primary server and asks the second one only when the first returned an empty
        /// string; if both fail, the result is empty.
        /// </summary>
        public static string Authenticate()
        {
            Authenticator a = new Authenticator();
            string response = a.DoAuthenicate(AppConfig.AuthorizationServer);
            if (response == "")
            {
                response = a.DoAuthenicate(AppConfig.AuthorizationServer2);
            }
            return response;
        }
        /// <summary>
        /// The ASCII bytes of IV become the CBC initialisation vector and must be 16 bytes, the
        /// default Rijndael block size; changing SALT or IV changes every ciphertext produced.
        /// </summary>
        const string SALT = "SALT_PLACEHOLDER";
        const string IV = "IV_PLACEHOLDER16";
        /// <summary>
        /// Derives a 32-byte key from the pass key and salt with PasswordDeriveBytes (SHA1, 2
        /// iterations), encrypts the UTF-8 text with Rijndael in CBC mode using the fixed IV, and
        /// returns Base64. With the IV fixed, the same text and pass key always give the same
        /// output.
        /// </summary>
        private static string Encrypt(string plainText, string passkey)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(IV);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(SALT);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
 
            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and 
            // salt value. The password will be created using the specified hash 
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passkey,
                                                                  saltValueBytes, "SHA1", 2);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(32);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            // Padding stays at the default PKCS7, so output is whole 16-byte blocks: for example,
            // a 5-byte plaintext gives 16 cipher bytes, which Base64 turns into 24 characters.
            rijndaelCipher.Mode = CipherMode.CBC;
            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = rijndaelCipher.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                            encryptor, CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // FlushFinalBlock has already written the last padded block, so the array taken above
            // is complete before either stream is closed.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);


            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// Adds a typed key, setting error to 1 for empty input, 4 if the key string cannot be
        /// parsed, 13 if the configuration has no such product, 3 if a key file for that product
        /// already exists, or otherwise Activate's result. The key joins the list only when
        /// activation returns 0.
        /// </summary>
        public bool AddKey(string keystr, BDConfiguration config, out int error)
        {
            AppUtils.LogInfo("  Adding new key " + keystr);
            if (keystr == "")
            {
                error = 1;
                return false;
            }

            // create product object
            BDProductInstallKey product = new BDProductInstallKey();
            try
            {
                // Any exception from building the ProductKey or reading its ProductID is reported
                // as error 4.
                product.ProductKey = new ProductKey(keystr);
                product.ProductID = product.ProductKey.ProductID;
                product.LastTimeStamp = _InstallID._LastTimeStamp;
                AppUtils.LogDebug("Created install key object " + product.ToString());
            }
            catch
            {
                error = 4;
                return false;
            }

            // check validity of product key
            BDProductKey key = config.GetKey(product.ProductID);
            if (key == null)
            {
                error = 13;
                return false;
            }
            product.Name = key.Name;

            // check for key conflict
            string f = CalnozaWinUtils.AppDataFolder("Protection", false) + "\\" + product.ProductID + ".dat";
            if (File.Exists(f))
            {
                error = 3;
                return false;
            }
            AppUtils.LogInfo("Attempting to activate " + product.ToString());
            // Activate receives this object and its non-zero result is passed straight back as the
            // error code.
            error = product.Activate(this);
            if (error != 0) return false;
            _ProductKeys.Add(product);
            AppUtils.LogInfo("Successful activation " + product.ToString());

            error = 0;
            return true;
        }
        public int ReleaseProduct(string productID)
        {
            return -1;
        }

        public int ActivateAll()
        {
            return -1;
        }
        public int ReleaseAll()
        {
            return -1;
        }

        /// <summary>
        /// Starts a new installation identity with New, deletes every held key and empties the
        /// list; the result is always 0.
        /// </summary>
        public int Clear()
        {
            _InstallID.New();

            foreach (BDProductInstallKey p in _ProductKeys) p.Delete();
            _ProductKeys.Clear();
            return 0;
        }
        /// <summary>
        /// Downloads and activates an add-on key. It returns 0 on success, 1 without a valid
        /// desktop licence, 5 if the server returns an empty key, 2 if the returned key cannot be
        /// parsed, or Activate's own code. It also returns 10 for a service exception that
        /// CheckServiceException recognises and 11 for any other exception. A held key that is not
        /// Inactive returns 0 without contacting the server.
        /// </summary>
        public int ActivateProduct(string productID, string description)
        {
            AppUtils.LogInfo(string.Format("BDProtection.ActivateProduct() Activate {0} {1}", productID, description));

            if (!BDValid())
            {
                AppUtils.LogInfo("BDProtection.ActivateProduct() Only registered users can activate");
                return 1;
            }

            try
            {
                string newKeyStr;

                BDProductInstallKey key = GetProduct(productID);
                if (key == null)
                {
                    AppUtils.LogInfo("BDProtection.ActivateProduct() Key not already present. Attempt to download new key");
                    AppUtils.ShowConnectionStatus(ServerConnectionStatus.Processing);
                    AppUtils.ShowStatusMessage("Attempting to activate new key " + productID);
                    // Lets the status bar and message repaint before the blocking web service
                    // call.
                    Application.DoEvents();
                    AppUtils.LogInfo("Attempting to CreateProductKey " + BDServiceConnector.WebService.Url);
                    // The desktop product key is sent with the request; GetBDProduct cannot be
                    // null here because BDValid has already passed.
                    BDServiceConnector.WebService.CreateProductKey(Environment.MachineName, UserProfile.Email, GetBDProduct().ProductKey.ToString(), productID, out newKeyStr);
                    AppUtils.ShowConnectionStatus(ServerConnectionStatus.Alive);
                    AppUtils.ShowStatusMessage("Successfully download new key");
                    AppUtils.LogInfo("BDProtection.ActivateProduct() Returned key " + newKeyStr);
                    if (newKeyStr == "")
                    {
                        return 5;
                    }

                    key = new BDProductInstallKey();
                    try
                    {
                        key.ProductID = productID;
                        key.ProductKey = new ProductKey(newKeyStr);
                        key.Name = description;
                        key.LastTimeStamp = _InstallID._LastTimeStamp;
                    }
                    catch
                    {
                        AppUtils.LogInfo("BDProtection.ActivateProduct() Invalid key " + productID + "-" + newKeyStr);
                        return 2;
                    }
                    // The new key is saved and listed before activation. If activation then fails,
                    // a later call finds it through GetProduct and skips the download.
                    key.SaveFile();
                    _ProductKeys.Add(key);
                    AppUtils.LogInfo("BDProtection.ActivateProduct() Saved key " + productID + "-" + newKeyStr);
                }
                if (key.GetStatus() == BDProductInstallKeyStatus.Inactive)
                {
                    AppUtils.LogInfo("BDProtection.ActivateProduct() Activating key " + productID);
                    int res = key.Activate(this);
                    if (res != 0)
                    {
                        AppUtils.LogInfo(string.Format("BDProtection.ActivateProduct() Error {0} activating key {1}", res, key.ToString()));
                        return res;
                    }
                    // Status is set explicitly once Activate reports success.
                    key.Status = BDProductInstallKeyStatus.Activated;
                    AppUtils.LogInfo("BDProtection.ActivateProduct() Successful activating key " + productID);
                }
                return 0;
            }
            catch (Exception ex)
            {
                string err;
                if (InternetConnection.CheckServiceException(ex, out err))
                {
                    AppUtils.ShowStatusMessage(err);
                    AppUtils.ShowConnectionStatus(ServerConnectionStatus.Failed);
                    return 10;
                }

                AppUtils.LogError(string.Format("Unable to activate new key {0} {1}", productID, ex.Message));
                AppUtils.ShowConnectionStatus(ServerConnectionStatus.Failed);
                AppUtils.ShowStatusMessage("Error activating new key " + productID);
                AppUtils.LogDebug("Exception raised " + ex.ToString());
                return 11;
            }
        }

        /// <summary>
        /// Exchanges a token for the desktop master key and activates it. It returns 0 on success,
        /// 1 for an empty key, 2 for an unparsable key, or 4 when Activate fails (its own code is
        /// not passed on). Any exception gives -1. No valid desktop licence is required, since this
        /// creates that key.
        /// </summary>
        public int ActivateDesktop(string token)
        {
            try
            {
                string newKeyStr;

                string productID = BDESKTOP_PRODUCTID;

                BDProductInstallKey key = GetProduct(productID);
                if (key == null)
                {
                    AppUtils.LogInfo("Attempting to CreateMasterKey " + BDServiceConnector.WebService.Url);
                    BDServiceConnector.WebService.CreateMasterKey(Environment.MachineName, UserProfile.Email, productID, token, out newKeyStr);
                    AppUtils.LogInfo("Returned key " + newKeyStr);
                    if (newKeyStr == "")
                    {
                        return 1;
                    }
                    key = new BDProductInstallKey();
                    try
                    {
                        key.ProductID = productID;
                        key.ProductKey = new ProductKey(newKeyStr);
                        key.LastTimeStamp = _InstallID._LastTimeStamp;
                    }
                    catch
                    {
                        AppUtils.LogInfo("Invalid key " + productID + "-" + newKeyStr);
                        return 2;
                    }
                    key.SaveFile();
                    _ProductKeys.Add(key);
                    AppUtils.LogInfo("Saved key " + productID + "-" + newKeyStr);
                }
                if (key.GetStatus() == BDProductInstallKeyStatus.Inactive)
                {
                    AppUtils.LogInfo("Activating key " + productID);
                    if (key.Activate(this) != 0)
                    {
                        return 4;
                    }
                    AppUtils.LogInfo("Successful activating key " + productID);
                }
                return 0;
            }
            catch (Exception ex)
            {
                AppUtils.LogInfo("Exception raised " + ex.ToString());
                return -1;
            }
        }

 
        /// <summary>
        /// Revalidates keys with the server. It returns 0 when no keys are held or the server
        /// answers 0, and 1 when the call throws or answers non-zero, in which case no key is
        /// changed. Only keys with a non-empty activation request are sent.
        /// </summary>
        public int RefreshActivations(List<BDAlert> alerts)
        {
            AppUtils.LogInfo("Checking product keys");
            if (_ProductKeys.Count == 0) return (0);
            List<string> productKeys = new List<string>();
            List<string> requests = new List<string>();
            for (int i = 0; i < _ProductKeys.Count; i++)
            {
                if (!_ProductKeys[i].ActivationRequest.IsEmpty())
                {
                    productKeys.Add(_ProductKeys[i].ProductKey.ToString());
                    // Permanent licences get a fresh request built from this machine's ID and
                    // today's day number instead of their stored request.
                    if (_ProductKeys[i].ActivationKey.LicenceType() == (int)CopyProtection.LicenceType.PERMANENT)
                    {
                        ActivationRequest request = new ActivationRequest();
                        // The 16 install-ID bytes and the sequence are set before the CRC, which
                        // is computed last over the first 18 bytes of data.
                        Buffer.BlockCopy(_InstallID.ID, 0, request.data, 0, 16); // install id
                        // Days since BaseDate, cast to ushort: 400 days after BaseDate gives 400,
                        // and the value wraps back to 0 after 65535 days.
                        request.RequestSeq = (ushort)(DateTime.Now.Subtract(CopyProtection.BaseDate).Days);
                        request.CRC = CopyProtection.CRC16Blk(request.data, 18);
                        requests.Add(request.ToString());
                    }
                    else
                    {
                        requests.Add(_ProductKeys[i].ActivationRequest.ToString());
                    }
                }

            }
            // productKeys and requests are parallel lists, so index n of each belongs to the same
            // key, and responses is read with the same index.
            string[] responses = new string[productKeys.Count];
            AppUtils.LogInfo("Checking server for valid key list");

            bool status = false;
            try
            {
                // Any exception is swallowed and leaves status false.
                status = BDServiceConnector.WebService.ValidateKeys2(Environment.MachineName, UserProfile.Email, productKeys.ToArray(), requests.ToArray(), out responses) == 0;
            }
            catch { }

            if (status)
            {
                AppUtils.LogInfo("Product keys: " + CalnozaUtils.CommaSeparated(productKeys));
                AppUtils.LogInfo("Requests: " + CalnozaUtils.CommaSeparated(requests));
                AppUtils.LogInfo("Validation:   " + CalnozaUtils.CommaSeparated(responses));

                // Each held key is matched to its reply by its product key string; keys that were
                // not sent (n = -1) are left as they are.
                for (int i = _ProductKeys.Count - 1; i >= 0; i--)
                {
                    int n = productKeys.IndexOf(_ProductKeys[i].ProductKey.ToString());
                    if (n >= 0)
                    {
                        // An empty reply brings no new activation. If the key fails Valid, it is
                        // cleared, set Inactive, saved and alerted. Otherwise, if CheckForZero
                        // holds for the first 16 bytes of its stored response, it is reported as
                        // deactivated by the server and reset the same way.
                        if (responses[n] == "")
                        {
                            if (!_ProductKeys[i].Valid())
                            {
                                AppUtils.LogInfo(String.Format("Key {0} is invalid - disabling", _ProductKeys[i].ProductKey.ToString()));
                                _ProductKeys[i].Clear();
                                _ProductKeys[i].Status = BDProductInstallKeyStatus.Inactive;
                                _ProductKeys[i].SaveFile();
                                if (alerts != null)
                                {
                                    alerts.Add(new BDAlert(BDAlertType.NewMessage, "Key validation", String.Format("Product key {0} is invalid and has been disabled.", ProductKeys[i].ProductKey.ToString()), null));
                                }

                            }
                            else if (CopyProtection.CheckForZero(_ProductKeys[i].ActivationKey.Response, 16))
                            {
                                AppUtils.LogInfo(String.Format("Key {0} was deactivated by server", _ProductKeys[i].ProductKey.ToString()));
                                if (alerts != null)
                                {
                                    alerts.Add(new BDAlert(BDAlertType.NewMessage, "Key validation", String.Format("Product key {0} has been deactivated by the server.", ProductKeys[i].ProductKey.ToString()), null));
                                }
                                _ProductKeys[i].Clear();
                                _ProductKeys[i].Status = BDProductInstallKeyStatus.Inactive;
                                _ProductKeys[i].SaveFile();
                            }
                        }
                        else
                        {
                            AppUtils.LogDebug(string.Format("Old request {0} seq {1} today {2}", _ProductKeys[i].ActivationRequest.ToString(), _ProductKeys[i].ActivationRequest.RequestSeq, DateTime.Now.Subtract(CopyProtection.BaseDate).Days));
                            AppUtils.LogDebug(string.Format("Old activation {0}", _ProductKeys[i].ActivationKey.ToString()));
                            // A non-empty reply is decoded as a 20-byte block into the activation
                            // key, and the matching request string is decoded into the stored
                            // request, so both reflect what was exchanged.
                            CopyProtection.DecodeBlock(20, ref _ProductKeys[i].ActivationKey.data, responses[n]);
                            CopyProtection.DecodeBlock(20, ref _ProductKeys[i].ActivationRequest.data, requests[n]);
                            AppUtils.LogDebug(string.Format("New request {0} seq {1} today {2}", _ProductKeys[i].ActivationRequest.ToString(), _ProductKeys[i].ActivationRequest.RequestSeq, DateTime.Now.Subtract(CopyProtection.BaseDate).Days));
                            AppUtils.LogDebug(string.Format("New activation {0}", _ProductKeys[i].ActivationKey.ToString()));


                            // The new activation is checked against this machine's ID: if it
                            // fails, the key is cleared and set Inactive with an expiry alert,
                            // otherwise it is marked Activated.
                            if (!_ProductKeys[i].ValidActivation(_InstallID.ID))
                            {
                                AppUtils.LogInfo(string.Format("Key {0} has expired and is deactivated", _ProductKeys[i].ProductKey.ToString()));
                                if (alerts != null)
                                {
                                    alerts.Add(new BDAlert(BDAlertType.NewMessage, "Key validation", string.Format("Product key {0} has expired.", ProductKeys[i].ProductKey.ToString()), null));
                                }
                                _ProductKeys[i].Clear();
                                _ProductKeys[i].Status = BDProductInstallKeyStatus.Inactive;
                            }
                            else
                            {
                                AppUtils.LogInfo(string.Format("Key {0} has refreshed", _ProductKeys[i].ProductKey.ToString()));
                                _ProductKeys[i].Status = BDProductInstallKeyStatus.Activated;
                            }
                            // The key file is rewritten in both outcomes, so the new state is kept
                            // for the next CheckKeys.
                            _ProductKeys[i].SaveFile();
                        }
                    }
                }
                return (0);
            }
            return (1);
        }
        /// <summary>
        /// Writes a key summary to the log: today's day number from BaseDate, the installation GUID
        /// and last run, each recorded install date, and each key's debug status.
        /// </summary>
        public void LogKeys()
        {
            AppUtils.LogInfo(string.Format("=== Key summary (today is day {0}) ===", (DateTime.Now.Date).Subtract(CopyProtection.BaseDate).Days));
            AppUtils.LogInfo(string.Format("Installation: ID {0}, last run {1}", _InstallID._InstallGUID, _InstallID._LastTimeStamp));
            AppUtils.LogInfo("First user list");
            foreach (string d in _InstallID._InstallDates)
            {
                AppUtils.LogInfo("    " + d);
            }
            foreach (BDProductInstallKey p in _ProductKeys)
            {
                AppUtils.LogInfo(string.Format("{0} status {1}", p.ProductKey.ToString(), p.DebugMsg()));
            }
        }

    }
}
