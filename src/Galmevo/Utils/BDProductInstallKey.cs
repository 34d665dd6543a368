using System;
using System.IO;

using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Protection;

namespace Galmevo.Utils
{
    /// <summary>
    /// One installed product key and its activation, kept as &lt;ProductID&gt;.dat in the Protection
    /// folder. The licence dialog of the other Galmevo programs (CopyProtection) reads and writes the
    /// same files, so a key activated here is valid there.
    /// </summary>
    public class BDProductInstallKey
    {
        public const uint KEY_SIGNATURE = 0xE7AC17BB;

        public string ProductID { get; set; }
        public string Name { get; set; }
        public ProductKey ProductKey { get; set; }
        public ActivationRequest ActivationRequest { get; set; }
        public ActivationKey ActivationKey { get; set; }
        /// <summary>
        /// The licence dialog's pending re-activation request and key options.
        /// </summary>
        public ActivationRequest NewActivateReq { get; set; }
        public string Options { get; set; }
        public BDProductInstallKeyStatus Status { get; set; }
        public DateTime LastTimeStamp { get; set; }

        public string Key { get { return ProductKey.ToString(); } }
        public string StatusStr { get { return Status.ToString(); } }

        public BDProductInstallKey()
        {
            ProductID = "";
            Name = "";
            Options = "";
            ProductKey = new ProductKey();
            ActivationRequest = new ActivationRequest();
            ActivationKey = new ActivationKey();
            NewActivateReq = new ActivationRequest();
            Status = BDProductInstallKeyStatus.Inactive;
            LastTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// A file that cannot be read leaves the key empty, so Valid() fails.
        /// </summary>
        public BDProductInstallKey(string fileName) : this()
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    if (reader.ReadUInt32() != KEY_SIGNATURE) return;
                    ProductID = reader.ReadString();
                    Name = reader.ReadString();
                    Options = reader.ReadString();
                    ProductKey.data = reader.ReadBytes(14);
                    ActivationRequest.data = reader.ReadBytes(20);
                    ActivationKey.data = reader.ReadBytes(20);
                    NewActivateReq.data = reader.ReadBytes(20);
                    // Read last, so a cut-off file throws here.
                    ActivationKey.FirstActivation = reader.ReadUInt16();
                }
            }
            catch (Exception e)
            {
                AppUtils.LogError("Unable to read product key file " + fileName + " " + e.Message);
                ProductKey.Reset();
            }
        }

        public static string KeyFile(string productID)
        {
            return CalnozaWinUtils.AppDataFolder(BDInstallationID.COPYPROT_FOLDER, false) + "\\" + productID.ToUpper() + ".dat";
        }

        public int SaveFile()
        {
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(KeyFile(ProductID))))
                {
                    writer.Write(KEY_SIGNATURE);
                    writer.Write(ProductID);
                    writer.Write(Name);
                    writer.Write(Options);
                    writer.Write(ProductKey.data);
                    writer.Write(ActivationRequest.data);
                    writer.Write(ActivationKey.data);
                    writer.Write(NewActivateReq.data);
                    writer.Write(ActivationKey.FirstActivation);
                }
            }
            catch (Exception e)
            {
                AppUtils.LogError("Unable to write product key file " + KeyFile(ProductID) + " " + e.Message);
                return 4;
            }
            return 0;
        }

        public void Delete()
        {
            if (File.Exists(KeyFile(ProductID)))
                File.Delete(KeyFile(ProductID));
        }

        /// <summary>
        /// Drops the activation; the key itself stays.
        /// </summary>
        public void Clear()
        {
            ActivationKey = new ActivationKey();
            ActivationRequest = new ActivationRequest();
        }

        public bool Valid()
        {
            return ProductKey.Valid() && ActivationRequest.Valid() && ActivationKey.Valid();
        }

        /// <summary>
        /// The activation is made for this key, this installation and its request, and has not
        /// expired by the later of the clock and the last run.
        /// </summary>
        public bool ValidActivation(byte[] installId)
        {
            return ActivationKey.Valid(installId, ProductKey, ActivationRequest, DateTime.Now.CompareTo(LastTimeStamp) < 0 ? LastTimeStamp : DateTime.Now);
        }

        /// <summary>
        /// Activated when valid now, Expired when made for this installation but past its term,
        /// otherwise Inactive.
        /// </summary>
        public void CheckLicence(BDInstallationID installID)
        {
            LastTimeStamp = installID._LastTimeStamp;
            Status = ValidActivation(installID.ID) ? BDProductInstallKeyStatus.Activated
                : ActivationKey.Valid(installID.ID, ProductKey, ActivationRequest, CopyProtection.BaseDate) ? BDProductInstallKeyStatus.Expired
                : BDProductInstallKeyStatus.Inactive;
        }

        public BDProductInstallKeyStatus GetStatus()
        {
            return Status;
        }

        /// <summary>
        /// Activates the key on the server for a new request of this installation. 0 = activated;
        /// 2-9 and 13-15 are the server's refusal codes; 10 communication error, 11 other error,
        /// 12 the returned activation is not valid here.
        /// </summary>
        public int Activate(BDProtection protection)
        {
            ActivationRequest request = new ActivationRequest();
            Buffer.BlockCopy(protection.InstallID.ID, 0, request.data, 0, 16);
            request.RequestSeq = (ushort)(DateTime.Now.Subtract(CopyProtection.BaseDate).Days);
            request.CRC = CopyProtection.CRC16Blk(request.data, 18);
            string keyStr;
            int res;
            try
            {
                AppUtils.LogInfo("Attempting to ActivateKey " + ProductKey.ToString());
                res = BDServiceConnector.WebService.ActivateKey(Environment.MachineName, UserProfile.Email, ProductKey.ToString(), request.ToString(), out keyStr);
            }
            catch (Exception ex)
            {
                string err;
                if (InternetConnection.CheckServiceException(ex, out err))
                {
                    AppUtils.ShowStatusMessage(err);
                    return 10;
                }
                AppUtils.LogError("Unable to activate key " + ToString() + " " + ex.ToString());
                return 11;
            }
            AppUtils.LogInfo(string.Format("ActivateKey {0} returned {1}", ProductKey.ToString(), res));
            if (res != 0) return res;
            ActivationKey key = new ActivationKey();
            if (!CopyProtection.DecodeBlock(20, ref key.data, keyStr) || !key.Valid(protection.InstallID.ID, ProductKey, request, DateTime.Now))
                return 12;
            ActivationRequest = request;
            ActivationKey = key;
            Status = BDProductInstallKeyStatus.Activated;
            SaveFile();
            return 0;
        }

        /// <summary>
        /// Releases the activation on the server so the key can be activated elsewhere. 0 = released;
        /// 9 the server cannot be reached, 11 other error, otherwise the server's refusal code.
        /// </summary>
        public int Release(BDProtection protection)
        {
            int res;
            try
            {
                AppUtils.LogInfo("Attempting to ReleaseProductKey " + ProductKey.ToString());
                res = BDServiceConnector.WebService.ReleaseProductKey(Environment.MachineName, UserProfile.Email, ProductKey.ToString(), ActivationRequest.ToString());
            }
            catch (Exception ex)
            {
                string err;
                if (InternetConnection.CheckServiceException(ex, out err))
                {
                    AppUtils.ShowStatusMessage(err);
                    return 9;
                }
                AppUtils.LogError("Unable to release key " + ToString() + " " + ex.ToString());
                return 11;
            }
            AppUtils.LogInfo(string.Format("ReleaseProductKey {0} returned {1}", ProductKey.ToString(), res));
            if (res != 0) return res;
            Clear();
            Status = BDProductInstallKeyStatus.Inactive;
            SaveFile();
            return 0;
        }

        public string DebugMsg()
        {
            return string.Format("{0} request {1} activation {2} ({3})", Status, ActivationRequest, ActivationKey, ActivationKey.DebugMsg());
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", ProductID, ProductKey, Status);
        }
    }
}
