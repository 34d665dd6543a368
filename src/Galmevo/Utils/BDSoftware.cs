#region "Usings"

using System;
using System.Xml;
using System.Windows.Forms;

using Microsoft.Win32;

using Calnoza.Data;
using Calnoza.Licensing;
using Calnoza.Utils;
using Calnoza.Utils.Operations;
using Calnoza.WinForms;

using Galmevo.BlastersDesktop.Forms;


using ZentaTec;

#endregion

namespace Galmevo.Utils
{
	/// <summary>
	/// Data about a product supported by the BlastersDesktop.
	/// </summary>
	public class BDSoftware
	{
		#region "Constructor"

		public BDSoftware()
		{
			_Name = "";
			_Description = "";
			_InternalOnly = true;
			_IntranetOnly = false;
			_LatestVersion = "";
			_Keys = new string[0];
			_Free = false;
			_InstallUrl = "";
			_TypicalLocation = "";
			_UpdateGuid = "";
			_StartUp = "";
			_VersionedFile = "";
			_ProcessName = "";
			_IconFile = "";
		}

		#endregion

		#region "Properties"

		private string _Name;
		private string _Description;
		private bool _InternalOnly;
		private bool _LinkOnly;
		private bool _IntranetOnly;
		private string _Promotion;
		private string _LatestVersion;
		private string[] _Keys;
		private bool _Free;
		private string[] _RestrictedRegions;
		private string _InstallUrl;
		private string _TypicalLocation;
		private string _UpdateGuid;
		private string _StartUp;
		private string _VersionedFile;
		private string _IconFile;
		private string _ProcessName;
		// installation
		private BDInstalledSoftware _Installation;
		private DateTime _ReleaseDate;

		/// <summary>
		/// Gets and Sets the Name of the software.
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Gets and Sets the Short Description of this software.
		/// </summary>
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		/// <summary>
		/// Gets and Sets a One-line promotion description used on the start page of the BlastersDesktop.
		/// </summary>
		public string Promotion
		{
			get { return _Promotion; }
			set { _Promotion = value; }
		}

		/// <summary>
		/// Gets and Sets whether or not this product is only for Galmevo internal help desk users.
		/// </summary>
		public bool InternalOnly
		{
			get { return _InternalOnly; }
			set { _InternalOnly = value; }
		}

		/// <summary>
		/// Gets and Sets whether or not the product can only be installed by a link.
		/// </summary>
		public bool LinkOnly
		{
			get { return _LinkOnly; }
			set { _LinkOnly = value; }
		}

		/// <summary>
		/// Gets and Sets whether or not the product can only be accessed on the Intranet.
		/// </summary>
		public bool IntranetOnly
		{
			get { return _IntranetOnly; }
			set { _IntranetOnly = value; }
		}

		/// <summary>
		/// Gets and Sets the latest version of the software
		/// </summary>
		public string LatestVersion
		{
			get { return _LatestVersion; }
			set { _LatestVersion = value; }
		}

		/// <summary>
		/// Gets and Sets the Product Keys that makes up this software
		/// </summary>
		public string[] Keys
		{
			get { return _Keys; }
			set { _Keys = value; }
		}

		/// <summary>
		/// Gets and Sets the Restricted Regions that are eligble for this software.
		/// </summary>
		public string[] RestrictedRegions
		{
			get { return _RestrictedRegions; }
			set {_RestrictedRegions = value; }
		}

		/// <summary>
		/// Gets and Sets whether or not this softwarre is free to use once the relevant key has been activated.
		/// </summary>
		public bool Free
		{
			get { return _Free; }
			set { _Free = value; }
		}

		/// <summary>
		/// Gets and Sets the Url to usd when installing this software.
		/// </summary>
		public string InstallUrl
		{
			get { return _InstallUrl; }
			set { _InstallUrl = value; }
		}

		/// <summary>
		/// Gets and Sets the typical location for installation, containing ENV.PROGRAM_FILES_FOLDER and ENV.COMMON_FILES_FOLDER.
		/// </summary>
		public string TypicalLocation
		{
			get { return _TypicalLocation; }
			set { _TypicalLocation = value; }
		}

		/// <summary>
		/// Gets and Sets the Guid used with the Updater to identify product updates.
		/// </summary>
		public string UpdateGuid
		{
			get { return _UpdateGuid; }
			set { _UpdateGuid = value; }
		}

		/// <summary>
		/// Gets and Sets the program to use for Startup
		/// </summary>
		public string StartUp
		{
			get { return _StartUp; }
			set { _StartUp = value; }
		}

		/// <summary>
		/// Gets and Sets file used to determine whether or not the software has been installed in the 
		/// debt of 'ownership' of the Blaster's Desktop
		/// </summary>
		public string VersionedFile
		{
			get { return _VersionedFile; }
			set { _VersionedFile = value; }
		}

		/// <summary>
		/// Gets and Sets the icon file for this software.
		/// </summary>
		public string IconFile
		{
			get { return _IconFile; }
			set { _IconFile = value; }
		}

		/// <summary>
		/// Get sand Sets the process name (executable name) for this software.
		/// </summary>
		public string ProcessName
		{
			get { return _ProcessName; }
			set { _ProcessName = value; }
		}

		/// <summary>
		/// Information about the installation on the current system.
		/// </summary>
		/// <remarks>This property will be null if the software is not installed.</remarks>
		public BDInstalledSoftware Installation
		{
			get { return _Installation; }
			set { _Installation = value; }
		}

		/// <summary>
		/// Gets and Sets the Release Date of this software.
		/// </summary>
		public DateTime ReleaseDate
		{
			get { return _ReleaseDate; }
			set { _ReleaseDate = value; }
		}

		#endregion

		#region "Regionals"

		/// <summary>
		/// Returns if this software is allowed in the the given Region to the current user.
		/// </summary>
		/// <param name="region">Specified Region</param>
		/// <returns>True for Region restrictions are not and specified Region is allowed by Region restrictions.</returns>
		public bool AllowedRegion(string region)
		{
			// No restriction list, or an empty one, means the product is allowed in every region.
			if (_RestrictedRegions == null || _RestrictedRegions.Length == 0)
			{
				return true;
			}

			// Entries are upper-cased when loaded, so the region is upper-cased here to match
			// case-insensitively, e.g. "de" matches a loaded "De". A null region throws; with no
			// restrictions it is never read.
			return Array.IndexOf(_RestrictedRegions, region.ToUpper()) > -1 ;
		}

		#endregion

		#region "Load from XML"

		private string GetXmlString(XmlNode node, string name, string defaultValue)
		{
			if (node[name] == null)
			{
				return defaultValue;
			}
			else
			{
				return node[name].InnerText;
			}
		}

		private string GetXmlStringLocalized(XmlNode node, string name, string defaultValue, string culture)
		{
			// Tries the requested culture first, then falls back to "en", then to the default. The
			// culture is placed inside the XPath literal, so it must not contain a single quote.
			var c = node.SelectNodes(name + "[@lang='" + culture + "']");
			if (c.Count == 0)
			{
				c = node.SelectNodes(name + "[@lang='en']");
			}
			if (c.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return c[0].InnerText;
			}
		}

		private bool GetXmlBool(XmlNode node, string name, bool defaultValue)
		{
			if (node[name] == null)
			{
				return defaultValue;
			}
			else
			{
				// XmlConvert accepts only "true", "false", "1" or "0"; any other text, including
				// "True", throws instead of falling back to the default.
				return XmlConvert.ToBoolean(node[name].InnerText);
			}
		}

		private DateTime GetXmlDateTime(XmlNode node, string name, DateTime defaultValue)
		{
			if (node[name] == null)
			{
				return defaultValue;
			}
			else
			{
				// A missing element yields the default, but malformed text throws rather than
				// defaulting.
				return XmlConvert.ToDateTime(node[name].InnerText, XmlDateTimeSerializationMode.Local);
			}
		}


		/// <summary>
		/// Every field is overwritten, so Load can be called again on the same instance. Elements
		/// left out of the node take the defaults here, which do not always match the
		/// constructor's.
		/// </summary>
		public void Load(XmlNode node, string culture)
		{
			_Name = GetXmlString(node, "Name", "");
			_Description = GetXmlStringLocalized(node, "Description", "", culture);
			_InternalOnly = GetXmlBool(node, "InternalOnly", true);
			_Promotion = GetXmlString(node, "Promotion", "");
			_LatestVersion = GetXmlString(node, "LatestVersion", "");

			// keys
			XmlNode keysNode = node["Keys"];
			int i = 0;
			if (keysNode != null)
			{
				i = keysNode.ChildNodes.Count;
			}
			// A missing Keys element yields an empty array, never null, so the loops over _Keys
			// need no null check.
			_Keys = new string[i];
			for (int t = 0; t < i; t++)
			{
				// Every child node is taken, comments and whitespace nodes included, so the
				// catalogue must hold only key elements under Keys.
				_Keys[t] = keysNode.ChildNodes[t].InnerText;
			}

			XmlNode regionsNode = node["Regions"];
			i = 0;
			if (regionsNode != null)
			{
				i = regionsNode.ChildNodes.Count;
			}

			_RestrictedRegions = new string[i];
			for (int t = 0; t < i; t++)
			{
				// Stored upper-cased so AllowedRegion can compare without regard to case.
				_RestrictedRegions[t] = regionsNode.ChildNodes[t].InnerText.ToUpper();
			}

			_Free = GetXmlBool(node, "Free", false);
			_InstallUrl = GetXmlString(node, "InstallUrl", "");
			// LinkOnly and IntranetOnly are only assigned when the attribute is present, so on a
			// reused instance they keep their earlier values. Unlike GetXmlBool, any value other
			// than "true" counts as false and never throws.
			if (node["InstallUrl"] != null)
			{
				var iNode = node["InstallUrl"];
				if (iNode.Attributes["linkonly"] != null)
				{
					_LinkOnly = iNode.Attributes["linkonly"].Value.ToLower() == "true";
				}
				if (iNode.Attributes["intranet"] != null)
				{
					_IntranetOnly = iNode.Attributes["intranet"].Value.ToLower() == "true";
				}
			}
			_TypicalLocation = GetXmlString(node, "TypicalInstall", "");
			_UpdateGuid = GetXmlString(node, "UpdateGuid", "");
			_StartUp = GetXmlString(node, "StartUp", "");
			_VersionedFile = GetXmlString(node, "VersionFile", "");
			_IconFile = GetXmlString(node, "Icons", "");
			_ProcessName = GetXmlString(node, "ProcessImage", "");
			// A missing ReleaseDate becomes the load time, so such products look newly released.
			_ReleaseDate = GetXmlDateTime(node, "ReleaseDate", DateTime.Now);
		}

		#endregion

		#region "Overrides"
		/// <summary>
		/// Destermines whether or not this software is valid:
		///		All required  information is present
		/// </summary>
		/// <returns>True for valid inputs of BDSoftware </returns>
		public bool Valid()
		{
			// A product can be installed either by URL or through the updater, so at least one of
			// the two is required.
			return (!string.IsNullOrEmpty(_Name) && !string.IsNullOrEmpty(_Description) && (!( string.IsNullOrEmpty(_InstallUrl)) || !string.IsNullOrEmpty(_UpdateGuid)));
		}

		/// <summary>
		/// Return a string representation of this object's values for exceptions and debugging. Never for customer-facing UI elements.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("BDSoftware {0}, Internal {1}", _Name, _InternalOnly);
		}

		/// <summary>
		/// Compares for equality based on name value - which must be unique.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			var software = obj as BDSoftware;
			// Name is compared case-insensitively, matching GetHashCode. Both throw if Name is
			// null, which Load never leaves it as.
			return software != null && software._Name.ToLower() == _Name.ToLower();
		}

		/// <summary>
		/// Retrieves the Hash code for this object, based on the lower case value of the Name property.
		/// </summary>
		/// <returns>Integer representing the hash code.</returns>
		public override int GetHashCode()
		{
			return _Name.ToLower().GetHashCode();
		}

		#endregion

		#region "Events"
		/// <summary>
		/// Raised when the software has been intsalled by return from child form <b>frmInsatallTask</b>
		/// </summary>
		/// <remarks>Raised by clofsed event of clild form and "Sends" this event to the Project Manager </remarks>
		public event EventHandler InstallFinished;
		#endregion

		#region "Activation"
		/// <summary>
		/// checks for a valid product activation key amongst keys for this product.
		/// </summary>
		/// <param name="protection"></param>
		/// <returns></returns>
		public bool CheckForKey(BDProtection protection)
		{
			if (protection == null)
			{
				return false;
			}

			foreach (string key in _Keys)
			{
				BDProductInstallKey productKey = protection.GetProduct(key);
				// Only an activation valid for this machine's install ID counts; a key that is
				// present but not activated for it is skipped.
				if (productKey != null && productKey.ValidActivation(protection.InstallID.ID))
				{
					return true;
				}
			}

			return false;
		}
		#endregion

		#region "Install"

		// members local to these methods
		private frmInstallTask _Installer;
		private frmUpdateTask _Updater;
		/// <summary>
		/// Initiates installation of the software. Returns whether or not it started the process - i.e. If already installing, return false.
		/// </summary>
		/// <param name="config">Configuration to use.</param>
		/// <param name="prot">CloudRegistry containing link etc.</param>
		/// <returns>True for Installation under progress, False for otherwise</returns>
		public bool Install(BDConfiguration config, BDProtection prot)
		{
			// InstallUrl takes priority; the updater is used only when there is no URL but there
			// is an UpdateGuid.
			if (!string.IsNullOrEmpty(_InstallUrl))
			{
				// One window per product. A second call returns false while the window is open,
				// because the field is cleared only when it closes.
				if (_Installer == null)
				{
					_Installer = new frmInstallTask();
					_Installer.Software = this;
					_Installer.Config = config;
					_Installer.Protection = prot;
					_Installer.FormClosed += Installer_FormClosed;
					_Installer.Show(AppUtils.MainForm);
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (!string.IsNullOrEmpty(_UpdateGuid))
			{
				if (_Updater == null)
				{
					_Updater = new frmUpdateTask();
					_Updater.Software = this;
					_Updater.Config = config;
					_Updater.Protection = prot;
					// The same close handler serves both windows; it clears both fields.
					_Updater.FormClosed += Installer_FormClosed;
					_Updater.Show(AppUtils.MainForm);
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Only the installer is unhooked and disposed here. The updater reference is just dropped.
		/// </summary>
		private void Installer_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (_Installer != null)
			{
				_Installer.FormClosed -= Installer_FormClosed;
				_Installer.Dispose();
			}
			_Installer = null;
			_Updater = null;

			if (InstallFinished != null)
			{
				InstallFinished(this, new EventArgs());
			}
		}

		/// <summary>
		/// Checks the program files folders for the typical location holding the versioned file.
		/// </summary>
		/// <returns>
		/// The installation folder found. Else an empty string.
		/// </returns>
		public string CheckForCustomFolder()
		{
			// The plain Program Files folder is checked first, then the " (x86)" folder, e.g.
			// "C:\Program Files (x86)\" followed by TypicalLocation. Both the folder and the
			// versioned file must exist.
			string folder = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + _TypicalLocation;
			string file = folder + "\\" + _VersionedFile;
			if (!System.IO.Directory.Exists(folder) || !System.IO.File.Exists(file))
			{
				folder = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES) + " (x86)\\" + _TypicalLocation;
				file = folder + "\\" + _VersionedFile;
				if (!System.IO.Directory.Exists(folder) || !System.IO.File.Exists(file))
				{
					file = "";
				}
			}

			if (file != "")
			{
				return folder;
			}
			return "";
		}

		/// <summary>
		/// Provides boolean on whether the user has an ativation key or not.
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		public bool CheckForKey(BDProtection protection, BDConfiguration config)
		{
			Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() Checking activation for {0}", _Name));

			// Here a key counts as soon as the product exists in protection, without checking its
			// activation as the one-argument overload does. Protection must not be null.
			foreach (string key in _Keys)
			{
				if (protection.GetProduct(key) != null)
				{
					Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() Software key {0} found. No need for activation", key));
					return true;
				}
			}

			if (_Keys.Length != 0)
			{
				// Only the first key is ever activated; any further keys are used only in the
				// lookup above.
				if (config.GetKey(_Keys[0]) != null)
				{
					// A paid product needs a BD-valid user, even when it is not internal only.
					if (!_Free && (!protection.BDValid()))
					{
						Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() Software {0} is not free and not internal user", _Name));
						return false;
					}

					if (_InternalOnly && !protection.BDValid())
					{
						Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() Software {0} is internal only and not internal user", _Name));
						return false;
					}

					// Internal products also need authentication to succeed; an empty result means
					// it failed.
					if (InternalOnly && BDProtection.Authenticate() == "")
					{
						Calnoza.WinForms.AppUtils.LogDebug("BDSoftware.CheckForKey() Only authenicated users can activate internal software");
						return false;
					}

					// Zero means activation succeeded. Any other result falls through to the final
					// log line and false.
					if (protection.ActivateProduct(_Keys[0], Name) == 0)
					{
						Calnoza.WinForms.AppUtils.LogDebug(string.Format("Software key {0} activated", _Name));
						return true;
					}
				}
				else
				{
					Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() Software key {0} not present in configuration", _Keys[0]));
					return false;
				}
			}
			Calnoza.WinForms.AppUtils.LogDebug(string.Format("BDSoftware.CheckForKey() No keys defined for {0} not activated", _Name));
			return false;
		}

		#endregion
	}
}
