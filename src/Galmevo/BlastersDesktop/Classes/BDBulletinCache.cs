namespace Galmevo.BlastersDesktop.Classes {
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.IO;
  using System.Reflection;
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;
  using System.Windows.Forms;
  using System.Threading;

  using Calnoza.WinForms;
  using Calnoza.Utils;
  using Calnoza.Utils.IO;

  /// <summary>
  /// Keeps the bulletin list in an XML file under the per-user app data folder, shared with the
  /// other app through a named mutex. Admin and normal users use separate files in the same folder.
  /// </summary>
  [XSerializable]
  public class BDBulletinCache : IXmlSerializable {
    public const string _BulletinCache = "Bulletins.xml";
    public const string _AdminCache = "AdminBulletins.xml";

    public const string BULLETIN_CACHE_FOLDER = @"BlastersDesktop\Bulletins";

    // Handle simultaneous access from both apps
    private string _DataFile;
    private string _DataFolder;
    private Mutex _Mutex;
    private int _LockCount = 0;
    private bool _MutexOwned = false;
    public List<BDBulletinClass> Messages { get { return _Messages; } }

    public List<BDBulletinClass> _Messages = new List<BDBulletinClass>();
    public string DataFolder { get { return _DataFolder; } }

    private bool _IsAdmin;
    /// <summary>
    /// Creates the folder if needed and loads the cache at once, so Messages reflects the file (or
    /// is empty) after construction.
    /// </summary>
    public BDBulletinCache(bool isAdmin) {
      _IsAdmin = isAdmin;
      _DataFolder = CalnozaUtils.IncludeTrailingPathDelimiter(CalnozaWinUtils.AppDataFolder(BULLETIN_CACHE_FOLDER, false));
      if (isAdmin) {
        _DataFile = _DataFolder + _AdminCache;
      } else {
        _DataFile = _DataFolder + _BulletinCache;
      }
      if (!Directory.Exists(_DataFolder)) {
        Directory.CreateDirectory(_DataFolder);
      }
      ReadCache();
    }

    // called by the bulletin editor when they click new bulletin
    public static void ClearCacheFolder() {
      // Deletes every file in the shared folder, so both the user and admin caches and all
      // downloaded documents go, not only the editor's own files.
      string dataFolder = CalnozaUtils.IncludeTrailingPathDelimiter(CalnozaWinUtils.AppDataFolder(BULLETIN_CACHE_FOLDER, false));
      if (Directory.Exists(dataFolder)) {
        string[] files = Directory.GetFiles(dataFolder);
        foreach (string f in files) {
          File.Delete(f);
        }
      }
    }

    /// <summary>
    /// Filters which assemblies the reader scans for serializable classes; matching is on the
    /// lower-cased simple name, so "Galmevo.Utils" passes via the "galmevo" substring.
    /// </summary>
    public bool CheckAssemblyForLoad(System.Reflection.Assembly asm) {
      // 20150629 speed things up by checking assembly first, keys may change but assemblies won't
      string a = asm.FullName.Split(',')[0].ToLower();
      return (a.Contains("calnoza") || a.Contains("galmevo") || (a == "blastersdesktop") || (a == "blastersdesktopbeta"));
    }

    // read the list of current messages
    private void ReadCache() {
      // Any read failure leaves an empty list, so the next update asks the service for everything
      // since the SQL minimum date.
      try {
        if (File.Exists(_DataFile)) {
          using (XmlExtendedReader reader = new XmlExtendedReader(_DataFile)) {
            reader.AddDefaultClasses(new OnCheckAssemblyDelegate(CheckAssemblyForLoad));
            reader.ReadRoot(this);
            reader.Close();
          }
        }
      } catch (Exception e) {
        AppUtils.LogError("Exception " + e.ToString());
        if (e is ReflectionTypeLoadException) {
          foreach (Exception f in (e as ReflectionTypeLoadException).LoaderExceptions) {
            if (f != null) {
              AppUtils.LogError("Loader exception " + f.ToString());
            }
          }
        }
        // just reset if there is a problem reading
        _Messages = new List<BDBulletinClass>();
      }
    }
    
    /// <summary>
    /// Re-entrant lock: nested calls only bump _LockCount, and the mutex is released when the count
    /// returns to zero. Returns false if the other app holds it for more than 5 seconds.
    /// </summary>
    public bool LockAccess() {
      if (_MutexOwned) {
        _LockCount++;
        return true;
      }
      _MutexOwned = false;
      // The "Global\" prefix makes the mutex visible across sessions, so both apps see the same
      // lock whichever session they run in.
      _Mutex = new Mutex(false, "Global\\" + "{D37383EB-C126-4ea5-AA91-2C9CA8909819}");
      try {
        _MutexOwned = _Mutex.WaitOne(TimeSpan.FromSeconds(5), false);
      } catch (AbandonedMutexException) {
        _MutexOwned = true;
      }
      if (_MutexOwned) {
        _LockCount++;
      } else {
        // A lock attempt that timed out releases its mutex at once.
        _Mutex.Dispose();
        _Mutex = null;
      }
      return _MutexOwned;
    }

    /// <summary>
    /// Does nothing if the lock was never obtained, so it is safe to call from finally after a
    /// failed LockAccess.
    /// </summary>
    public void UnLockAccess() {
      if ((_Mutex != null) && (_MutexOwned)) {
        _LockCount--;
        if (_LockCount == 0) {
          _MutexOwned = false;
          _Mutex.ReleaseMutex();
          _Mutex.Dispose();
          _Mutex = null;
        }
      }
    }

    /// <summary>
    /// FileMode.Create truncates the file first; an exception while writing leaves a partial file,
    /// which ReadCache then treats as empty.
    /// </summary>
    public void WriteCache() {
      using (FileStream stream = new FileStream(_DataFile, FileMode.Create)) {
        using (XmlExtendedWriter writer = new XmlExtendedWriter(stream, Encoding.UTF8)) {
          writer.WriteRoot(this);
          writer.Flush();
          writer.Close();
        }
      }
    }

    // called by the desktop during startup updates.
    // returns true if any new messages are of an alert sort (to raise the flag icon)
    public bool UpdateCache(bool amInternal) {
      bool newItems = false;
      try {
        // ensure data locking from our other app; while it holds the lock nothing is changed
        if (!LockAccess()) {
          return newItems;
        }
        // Reloads under the lock before asking the service so changes written by the other app
        // are seen whole, and the since-date comes from the freshest copy.
        ReadCache();
        DateTime lastUpdate = LastUpdated();
        int result;
        Galmevo.BlastersDesktop.BMSDesktop.MessageChunk[] messages;
        result = BDServiceConnector.WebService.GetMessages(System.Environment.MachineName, Galmevo.Utils.UserProfile.Email, Galmevo.Utils.UserProfile.RegionCode, lastUpdate, amInternal, out messages);
        if (result == 0) {
          foreach (var item in messages) {
            AddMessage(new BDBulletinClass(item));
            if (item.publish) {
              // isInternal 0 is for everyone, 1 only for internal users, 2 only for external
              // users.
              if ((item.isInternal == 0) || ((item.isInternal == 1) && amInternal) || ((item.isInternal == 2) && !amInternal)) {
                // Expiry is compared with local midnight converted to UTC, so an item expiring
                // today still counts as new.
                if (item.dateExpiry >= (DateTime.Now.Date).ToUniversalTime()) {
                  newItems = true;
                }
              }
              // we remove if not visible or expired at the bottom of this function
            }
          }
        }
        // remove any items that should be deleted or are expired
        // remove from the back
        for (int i = _Messages.Count - 1; i >= 0; i--) {
          if (_Messages[i].Deleted || (_Messages[i].DateExpiry < (DateTime.Now.Date).ToUniversalTime())) {
            DeleteFile(_Messages[i]);
            _Messages.RemoveAt(i);
          }
        }
        // Saved before downloading so the removals persist even if a download later throws.
        WriteCache();
        // fetch bulletins that are not currently local
        // fetch from the back
        for (int i = _Messages.Count - 1; i >= 0; i--) {
          // A missing document file triggers a re-download even when Downloaded is already set.
          string dataFile = _DataFolder + _Messages[i].BulletinFile();
          if ((_Messages[i].Downloaded == DateTime.MinValue) || !File.Exists(dataFile)) {
            Galmevo.BlastersDesktop.BMSDesktop.MessageChunk chunk;
            byte[] data;
            result = BDServiceConnector.WebService.GetMessage(System.Environment.MachineName, Galmevo.Utils.UserProfile.Email, _Messages[i].PrimaryKey, out chunk, out data);
            if (result == 0) {
              using (FileStream stream = new FileStream(dataFile, FileMode.Create, FileAccess.Write)) {
                stream.Write(data, 0, data.Length);
                stream.Close();
              }
            }
            // always set downloaded so we dont retry hopelessly
            _Messages[i].Downloaded = DateTime.Now;
            WriteCache();
          }
        }
      } finally {
        UnLockAccess();
      }
      return newItems;
    }


    // returns the cached bulletins that are published and visible to the user
    public List<BDBulletinClass> GetBulletins(bool archive, bool internalUser) {
      List<BDBulletinClass> result = new List<BDBulletinClass>();
      foreach (BDBulletinClass msg in _Messages) {
        // ignore any that havent been downloaded (although cant happen as they are removed from the cache)
        if ((msg.Downloaded > DateTime.MinValue) && (((msg.Downloaded > DateTime.Now.Date.AddDays(-5)) | archive) && msg.IsPublished && msg.IsVisible(internalUser))) {
          // only show from the last 5 days
          result.Add(msg);
        }
      }
      return result;
    }

    // just for testing
    private void DebugCache() {
      AppUtils.LogDebug(string.Format("Num bulletins {0}", _Messages.Count));
      for (int i = 0; i < _Messages.Count; i++) {
        AppUtils.LogDebug(string.Format("#{0}, Key {1}, Subj {2}, Updated {3}, Downloaded {4}, Expiry {5}, Deleted {6}, Alerted {7}, FileDate {8}",
            i + 1, _Messages[i].PrimaryKey, _Messages[i].Subject, _Messages[i].LastUpdate, _Messages[i].Downloaded, _Messages[i].DateExpiry, _Messages[i].Deleted, _Messages[i].Alerted, _Messages[i].FileDate));
      }
    }

    /// <summary>
    /// Replaces an entry with the same PrimaryKey in place; when FileDate changed, the old document
    /// is deleted so the download loop fetches it again.
    /// </summary>
    public void AddMessage(BDBulletinClass message) {
      for (int i = 0; i < _Messages.Count; i++) {
        if (_Messages[i].PrimaryKey == message.PrimaryKey) {
          if (_Messages[i].FileDate != message.FileDate) {
            // new document, delete the old one if it exists, will need to re-read it
            DeleteFile(_Messages[i]);
          }
          // update item
          _Messages[i] = message;
          return;
        }
      }
      _Messages.Add(message);
    }

    public void DeleteFile(BDBulletinClass message) {
      string fileName = _DataFolder + message.BulletinFile();
      if (File.Exists(fileName)) {
        File.Delete(fileName);
      }
    }

    public void RemoveMessage(BDBulletinClass message) {
      _Messages.Remove(message);
    }

    public void RemoveAt(int index) {
      _Messages.RemoveAt(index);
    }

    public BDBulletinClass this[int index] {
      get {
        return _Messages[index];
      }
    }

    public void ClearCache() {
      try {
        LockAccess();
        _Messages.Clear();
        WriteCache();
      } finally {
        UnLockAccess();
      }

    }
    /// <summary>
    /// Starts at the SQL Server minimum date rather than DateTime.MinValue, since this value is
    /// sent to the service and DateTime.MinValue is out of SQL datetime range.
    /// </summary>
    public DateTime LastUpdated() {
      // returns the time of the latest message update of messages in the cache
      DateTime result = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
      foreach (BDBulletinClass msg in _Messages) {
        if (msg.LastUpdate > result) {
          result = msg.LastUpdate;
        }
      }
      return result;
    }

    /// <summary>
    /// Returns -1 when the cache is empty.
    /// </summary>
    public int LastKey() {
      // returns the highest primary key of messages in the cache
      int result = -1;
      foreach (BDBulletinClass msg in _Messages) {
        if (msg.PrimaryKey > result) {
          result = msg.PrimaryKey;
        }
      }
      return result;
    }

    #region IXmlSerializable Members

    public XmlSchema GetSchema() {
      return (null);
    }

    public void ReadXml(XmlReader reader) {
      (reader as XmlExtendedReader).ReadList("Messages", _Messages);
    }

    public void WriteXml(XmlWriter writer) {
      (writer as XmlExtendedWriter).WriteList("Messages", _Messages);
    }

    #endregion
  }
}
