using System;
using System.IO;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;

namespace Galmevo.Utils
{
    /// <summary>
    /// Brings the program's resource folder up to date from the server. The resources are
    /// published on the update server like a product, under their own GUID, so this is a remote
    /// update of the Resources folder beside the program.
    /// </summary>
    public class ResourceSynchronise
    {
        public const string RESOURCE_GUID = "{6293129C-3877-4A2F-B5EA-FE6BE54D77A7}";
        public const string RESOURCE_PROMOTION = "Release";
        public const string RESOURCE_FOLDER = "Resources";

        private BDUpdateStatus _Status;

        /// <summary>
        /// Runs on the calling thread. Throws when the server cannot be reached or a file fails to
        /// download; an up-to-date folder is left as it is.
        /// </summary>
        public void PerformSynchronise()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), RESOURCE_FOLDER);
            BDRemoteUpdate update = new BDRemoteUpdate(AppUtils.MainForm, RESOURCE_GUID, RESOURCE_PROMOTION, UserProfile.RegionCode, folder, false, UpdateCallBack);
            update.PerformRemoteUpdate();

            if (_Status == BDUpdateStatus.usCantConnect || _Status == BDUpdateStatus.usException)
            {
                throw new Exception("Resource update failed " + update.LastErrorMessage);
            }
        }

        /// <summary>
        /// A downloaded patch is copied into the resource folder by the update installer, which
        /// can write to the program folder.
        /// </summary>
        private bool UpdateCallBack(BDRemoteUpdate caller, BDUpdateStatus status)
        {
            _Status = status;
            if (status == BDUpdateStatus.usPatchReady)
            {
                BDRemoteUpdate.UpdateFolderOnly(caller.UpdateFolder, caller.AppFolder);
            }
            return false;
        }
    }
}
