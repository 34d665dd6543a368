/*
 * Lets a user browse and manage server-held bulletins in a grid, backed by a local bulletin cache.
 * On load, GetMessages pulls bulletins changed since the cache's last update, stores them in
 * _Bulletins and filters them into _DisplayList by the deleted and expired flags; GetRegions then
 * builds the region tree that the editor dialog needs. The action handlers call the web service
 * and, on success, write the cache between LockAccess and UnLockAccess; most then call GetMessages
 * to rebuild the list. UpdateEnableState ties the buttons to _Connected and to whether any row is
 * shown. Recognised service errors go to the status bar; other errors are logged or rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Properties;
using Galmevo.BlastersDesktop.BMSDesktop;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Utils;

namespace Galmevo.BlastersDesktop.Forms
{
  /// <summary>
  /// Dialog box to process bulletins synchronised with a server
  /// </summary>
  public partial class frmBMMessageAdmin : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
  {
    #region Attributes
    /// <summary>
    /// Only a successful GetRegions sets this true. An exception caught in GetRegions or
    /// GetMessages sets it false. UpdateEnableState uses it to enable or disable every action
    /// button.
    /// </summary>
    bool                  _Connected    = false;
    /// <summary>
    /// List filters read by GetMessages. They are saved and restored through _UIPrefs, and are
    /// copied into the check boxes during Load.
    /// </summary>
    bool                  _ShowDeleted  = false;
    bool                  _ShowExpired  = false;
    UserInterfacePrefsMgr _UIPrefs;
    /// <summary>
    /// Local store of synced bulletins. Its _Messages list is the source GetMessages filters, and
    /// every WriteCache call is wrapped in LockAccess/UnLockAccess.
    /// </summary>
    BDBulletinCache       _Bulletins    = new BDBulletinCache ( true );
    /// <summary>
    /// Filled by GetRegions and passed to frmBDNewMessage when creating or editing a bulletin.
    /// </summary>
    BDRegionTree          _Regions      = new BDRegionTree();

    /// <summary>
    /// Grid data source. Handlers turn the focused row handle into an index in this list with
    /// GetDataSourceRowIndex, so the list must stay bound as the grid's source. GetMessages clears
    /// and refills it rather than replacing it.
    /// </summary>
    List<BDBulletinClass> _DisplayList  = new List<BDBulletinClass> ( );

    /// <summary>
    /// Set by ShowTranslationView so that Load returns before any network call.
    /// </summary>
    bool                  _TransCheck   = false;
    /// <summary>
    /// True until Load finishes. It stops the check box handlers from running GetMessages again
    /// while Load sets their Checked state.
    /// </summary>
    bool                  _StartUp      = true;
    /// <summary>
    /// Folder and file name last picked in the new-bulletin file dialog, saved through _UIPrefs.
    /// </summary>
    string                _SearchDir    = "";
    string                _FileName     = "";
    #endregion

    /// <summary>
    /// Creates and executes this dialog box
    /// </summary>
    public static bool Execute(IWin32Window owner )
    {
      // Disposes the form when the modal run ends.
      using ( frmBMMessageAdmin frm = new frmBMMessageAdmin() )
      {
        // Returns true only for an OK result. btnClose carries DialogResult.OK, so closing through
        // that button returns true.
        return frm.ShowDialog ( owner ) == DialogResult.OK;
      }
    }

    #region Constructor
    /// <summary>
    /// Basic constructor
    /// </summary>
    public frmBMMessageAdmin()
    {
      // Perform form initialisation
      InitializeComponent();

      // create our user interface preference manager
      _UIPrefs = new UserInterfacePrefsMgr ( this );
      // Each remembered value is registered by its field name as a string, so these strings must
      // be kept in step with the field names.
      _UIPrefs.RememberForm ( false );
      _UIPrefs.RememberProperty ( this, "_ShowDeleted" );
      _UIPrefs.RememberProperty ( this, "_ShowExpired" );
    }
    #endregion

    #region Form Event Handlers

    /// <summary>
    /// Runs the initial sync in order: messages, then regions, then binding, check box state and
    /// button state.
    /// </summary>
    private void frmBMMessageAdmin_Load ( object sender, EventArgs e )
    {
      // Checking all views on this dialog?
      if ( _TransCheck )
        return;

      // add useful properties we want to save/load
      _UIPrefs.RememberProperty ( this, "_SearchDir" );
      // Registered here rather than in the constructor, and skipped during a translation check.
      _UIPrefs.RememberProperty ( this, "_FileName" );

      // GetRegions runs last, so its outcome decides the final _Connected value. A GetMessages
      // failure is overwritten if the region call then succeeds.
      GetMessages ( );
      GetRegions ( );

      // Bound after the first fill. Later refreshes call RefreshDataSource on this same list
      // object.
      gridControl1.DataSource = _DisplayList;

      // _StartUp is still true here, so the CheckedChanged handlers return without reloading.
      chkShowDeleted.Checked = _ShowDeleted;
      chkShowExpired.Checked = _ShowExpired;

      UpdateEnableState();
      // From now on, changing a check box triggers a resync.
      _StartUp = false;
    }


    /// <summary>
    /// Reacts to form closing, saving the user preferences
    /// </summary>
    private void frmBMMessageAdmin_FormClosing ( object sender, FormClosingEventArgs e )
    {
      // Save the form geometry
      _UIPrefs.Save ( );

      // save our user preferences
      AppUtils.SavePreferences();
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Update the control state to reflect the current application context
    /// </summary>
    private void UpdateEnableState()
    {
      // Refresh and New need only a connection. Row-level actions also need at least one listed
      // row. Example: connected with an empty list enables only Refresh, New and Delete expired.
      btnRefresh.Enabled        = _Connected;
      btnNew.Enabled            = _Connected;
      btnEdit.Enabled           = ( _Connected && ( _DisplayList.Count > 0 ) );
      btnDelete.Enabled         = ( _Connected && ( _DisplayList.Count > 0 ) );
      btnShowContent.Enabled    = ( _Connected && ( _DisplayList.Count > 0 ) );
      btnUnDelete.Enabled       = ( _Connected && ( _DisplayList.Count > 0 ) );
      btnPublish.Enabled        = ( _Connected && ( _DisplayList.Count > 0 ) );
      btnDelExpire.Enabled      = _Connected;
      btnExpire.Enabled         = ( _Connected && ( _DisplayList.Count > 0 ) );

      // Undelete is shown only when deleted bulletins are listed, because otherwise GetMessages
      // leaves every deleted bulletin out of the list.
      btnUnDelete.Visible       = ( chkShowDeleted.Checked );

      // The red "failed to connect" label appears whenever _Connected is false.
      labelFailedToConnect.Visible = ! _Connected;
    }

    /// <summary>
    /// Get list of valid regions
    /// </summary>
    private void GetRegions()
    {
      try
      {
        // DoEvents lets the status bar repaint before the blocking web service call.
        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
        AppUtils.ShowStatusMessage ( "Getting region list..." );
        Application.DoEvents();

        BMSDesktop.RegionChunk[] Regions;
        int iResult;

        // Call web service
        iResult = BDServiceConnector.WebService.GetRegions( Environment.MachineName,
                                                          UserProfile.Email, out Regions );
        // A result of 0 means success. Any other result leaves _Regions and _Connected as they
        // were.
        if ( iResult == 0 )
        {
          // Emptied before refilling, so repeated calls do not duplicate regions.
          _Regions.Clear();
          foreach ( RegionChunk s in Regions )
          {
            // When TranslateRegion returns the name unchanged, the raw name is shown. Otherwise
            // the display name is "translated (raw)"; for example, a translation "Europa" of
            // "EUROPE" shows as "Europa (EUROPE)".
            if ( s._RegionName == UserRegions.TranslateRegion( s._RegionName ) )
              _Regions.AddRegion( s._RegionID, s._RegionName, s._RegionName, s._ParentID );
            else
              _Regions.AddRegion( s._RegionID, s._RegionName,
                                 UserRegions.TranslateRegion( s._RegionName ) + " (" + s._RegionName + ")", s._ParentID );
          }
          // Runs once, after every region and its ParentID has been added.
          _Regions.PrepareLinks();

          _Connected = true;
          AppUtils.ShowConnectionStatus(ServerConnectionStatus.Connected);
          AppUtils.ShowStatusMessage("Regions loaded");
        }
      }
      catch ( Exception ex )
      {
        string message;
        // CheckServiceException returns true for service errors it recognises and gives a
        // user-facing message. Any other exception shows its raw message and is logged.
        if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
        {
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( ex.Message );
          AppUtils.LogException ( ex, false );
        }
        else
        {
          AppUtils.ShowStatusMessage ( message );
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
        }
        // Any failure while loading regions marks the form disconnected.
        _Connected = false;
      }
    }

    /// <summary> 
    /// Get messages
    /// </summary>
    private void GetMessages()
    {
      try
      {
        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
        // DoEvents lets the status text repaint before the service call blocks the UI thread.
        AppUtils.ShowStatusMessage ( "Checked for new bulletins..." );
        Application.DoEvents();

        // Get date/time of last update
        DateTime lastUpdate = _Bulletins.LastUpdated();
        // The last-update time from the cache makes this an incremental fetch of bulletins changed
        // since then.
        MessageChunk[] msgs;
        int iResult;

        try
        {
          // The lock is held across both the service call and the cache write, and the finally
          // block releases it even if the call throws.
          _Bulletins.LockAccess();

          // Call web service
          iResult = BDServiceConnector.WebService.GetMessageList( Environment.MachineName,
                                                                UserProfile.Email, lastUpdate, out msgs );

          // Only a zero result adds the returned bulletins and persists the cache.
          if ( iResult == 0 )
          {
            foreach ( MessageChunk s in msgs )
              _Bulletins.AddMessage( new BDBulletinClass( s ) );

            _Bulletins.WriteCache();
          }
        }
        finally
        {
          _Bulletins.UnLockAccess();
        }

        // Reached whenever the call did not throw, whatever iResult was.
        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connected );
        AppUtils.ShowStatusMessage ( "Bulletins synced with server" );

        // The display list is rebuilt from the whole cache, not just from the newly fetched
        // bulletins.
        _DisplayList.Clear();
        foreach ( BDBulletinClass msg in _Bulletins._Messages )
        {
          // The filters apply independently. A bulletin that is both deleted and expired needs
          // both flags on to appear; for example, with Show deleted on and Show expired off it
          // stays hidden.
          if ( msg.Deleted && ! _ShowDeleted )
            continue;

          // Expiry is compared with the current UTC time, so DateExpiry is treated as UTC. A
          // bulletin expiring at 00:00 UTC today is already hidden by 00:01 UTC.
          if ( ( msg.DateExpiry < DateTime.Now.ToUniversalTime() ) && ! _ShowExpired )
            continue;

          _DisplayList.Add( msg );
        }

        // Tells the grid the list contents changed, since the list object itself was not replaced.
        gridControl1.RefreshDataSource();
      }
      catch ( Exception ex )
      {
        string message;
        if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
        {
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( ex.Message );
          AppUtils.LogException ( ex, false );
        }
        else
        {
          AppUtils.ShowStatusMessage ( message );
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
        }
        // A failed sync marks the form disconnected, until a later GetRegions succeeds.
        _Connected = false;
      }
    }
    #endregion

    #region Event Handlers

    private void btnRefresh_Click(object sender, EventArgs e)
    {

      AppUtils.LogInfo ( "User refreshing cache using connection" + WebServiceConnector.Instance.ServerAddress );
      // UpdateEnableState follows the resync because the row count and _Connected may have
      // changed.
      GetMessages ( );
      UpdateEnableState();
    }

    private void gridControl1_DoubleClick(object sender, EventArgs e)
    {
      // A double-click runs the same path as the Edit button, including its focused-row check.
      btnEdit_Click(sender, e);
    }

    private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
    {
      // Ignores the change Load makes when restoring the saved state.
      if ( _StartUp )
        return;

      AppUtils.LogInfo ( "User changed show deleted" );

      // The field is updated before GetMessages because the filter reads the field, not the check
      // box.
      _ShowDeleted = chkShowDeleted.Checked;
      GetMessages();
      UpdateEnableState();
    }

    private void chkShowExpired_CheckedChanged(object sender, EventArgs e)
    {
      if ( _StartUp )
        return;

      AppUtils.LogInfo ( "User changed show expired" );

      // Same pattern as Show deleted: update the filter field, resync, then refresh the buttons.
      _ShowExpired = chkShowExpired.Checked;
      GetMessages();
      UpdateEnableState();
    }
    private void btnClear_Click(object sender, EventArgs e)
    {
      AppUtils.LogInfo ( "User clearing cache " + WebServiceConnector.Instance.ServerAddress );

      // Clears the local cache, then GetMessages resyncs from the server and rebuilds the list.
      _Bulletins.ClearCache();
      GetMessages();

      UpdateEnableState();
    }

    private void gridView1_CustomDrawCell ( object sender, RowCellCustomDrawEventArgs e )
    {
      // Maps the grid row handle to the list index, because grid sorting can make the two differ.
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex ( e.RowHandle )];
      // Deleted takes precedence: a bulletin that is both deleted and expired is drawn red, not
      // gray.
      if ( m.Deleted )
        e.Appearance.ForeColor = Color.Red;
      else if ( m.DateExpiry < DateTime.Now.ToUniversalTime() )
        e.Appearance.ForeColor = Color.DarkGray;
    }

    /// <summary>
    /// Int32.MinValue is the grid's handle for "no row focused".
    /// </summary>
    private void btnDelete_Click ( object sender, EventArgs e )
    {
      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle ) ];

      // An already-deleted bulletin is rejected before any confirmation or server call.
      if ( m.Deleted )
      {
        MessageBoxEnh.Show ( "Selected bulletin is already deleted", "Delete bulletin",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }

      // Check user request
      if ( MessageBoxEnh.Show ( strResources.stAreYouSure, strResources.stConfirmation,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
      {
        AppUtils.LogInfo ( String.Format ( "User deleted message {0} using connection {1}",
                                           m.Subject, WebServiceConnector.Instance.ServerAddress ) );

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
        AppUtils.ShowStatusMessage ( "Deleting bulletin.." );
        Application.DoEvents();

        try
        {
          int iResult;

          // Call web service
          iResult = BDServiceConnector.WebService.DeleteMessage( Environment.MachineName,
                                                               UserProfile.Email, m.PrimaryKey );

          // The local Deleted flag changes only after the server returns 0.
          if ( iResult == 0 )
          {
            try
            {
              _Bulletins.LockAccess();

              // update the cache to reflect this deletion
              m.Deleted = true;

              _Bulletins.WriteCache();         // store updated cache...
            }
            finally
            {
              _Bulletins.UnLockAccess();
            }

            // Runs after UnLockAccess because GetMessages takes the cache lock itself. When Show
            // deleted is off, the bulletin drops out of the list.
            GetMessages();                   // update user's list
          }

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
          AppUtils.ShowStatusMessage ( "Bulletin deleted" );
        }
        catch ( Exception ex )
        {
          string message;
          if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
          {
            // A bare throw keeps the original stack trace. Errors that are not recognised as
            // service errors leave the handler.
            throw;
          }
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( message );
        }
      }
    }

    /// <summary>
    /// Mirror of btnDelete_Click: it requires a deleted bulletin, calls UndeleteMessage, then
    /// clears the local flag and resyncs.
    /// </summary>
    private void btnUnDelete_Click ( object sender, EventArgs e )
    {
      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle ) ];

      if ( ! m.Deleted )
      {
        MessageBoxEnh.Show ( "Selected bulletin is not deleted", "Undelete bulletin",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }

      // Check user request
      if ( MessageBoxEnh.Show ( strResources.stAreYouSure, strResources.stConfirmation,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
      {
        AppUtils.LogInfo ( String.Format ( "User un deleted message {0} using connection {1}",
                                           m.Subject, WebServiceConnector.Instance.ServerAddress ) );

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
        AppUtils.ShowStatusMessage ( "Undeleting bulletin.." );
        Application.DoEvents();

        try
        {
          int iResult;

          // Call web service
          iResult = BDServiceConnector.WebService.UndeleteMessage( Environment.MachineName,
                                                               UserProfile.Email, m.PrimaryKey );

          // The Deleted flag is cleared only after the server reports success.
          if ( iResult == 0 )
          {
            try
            {
              _Bulletins.LockAccess();

              // update the cache to reflect this undeletion
              m.Deleted = false;

              _Bulletins.WriteCache();         // store updated cache...
            }
            finally
            {
              _Bulletins.UnLockAccess();
            }

            GetMessages();                   // update user's list
          }

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
          AppUtils.ShowStatusMessage ( "Bulletin un-deleted" );
        }
        catch ( Exception ex )
        {
          string message;
          if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
          {
            throw;
          }
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( message );
        }
      }
    }

    private void btnPublish_Click(object sender, EventArgs e)
    {
      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle )];

      AppUtils.LogInfo ( String.Format ( "User published message {0} using connection {1}",
                                         m.Subject, WebServiceConnector.Instance.ServerAddress ) );

      // change the local copy
      bool wasPublished = false;
      // Saved so the catch block can restore it. The flag is set before the call because
      // ToMessageChunk builds the upload from m.
      wasPublished = m.IsPublished;
      m.IsPublished = true;

      try
      {
        int iResult;

        // Call web service
        iResult = BDServiceConnector.WebService.UpdateMessage( Environment.MachineName,
                                                      UserProfile.Email, m.ToMessageChunk(),
                                                                    null );
        // On success the cache is persisted with the new flag, then the list is rebuilt.
        if ( iResult == 0 )
        {
          try
          {
            _Bulletins.LockAccess();

            _Bulletins.WriteCache();           // store updated cache...
          }
          finally
          {
            _Bulletins.UnLockAccess();
          }

          GetMessages();                     // update user's list
        }

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
        AppUtils.ShowStatusMessage ( "Bulletin published" );
      }
      catch ( Exception ex )
      {
        // Restores the previous flag when the call throws, before deciding whether to rethrow.
        m.IsPublished = wasPublished;
        string message;
        if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
        {
          throw;
        }

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
        AppUtils.ShowStatusMessage ( message );
      }
    }

    private void btnExpire_Click ( object sender, EventArgs e )
    {
      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle ) ];

      // Kept so the catch block can restore the expiry if the upload throws.
      DateTime oldexpiry = m.DateExpiry;
      // Sets expiry to the start of the previous UTC day. Example: at 10:00 UTC this gives 00:00
      // UTC of yesterday, which GetMessages and CustomDrawCell both treat as past.
      m.DateExpiry = DateTime.Now.ToUniversalTime ( ).Date.AddDays ( -1 );

      AppUtils.LogInfo ( "  User expire bulletin using " + WebServiceConnector.Instance.ServerAddress );

      AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
      AppUtils.ShowStatusMessage ( "Setting expiry date.." );
      Application.DoEvents();

      try
      {
        int iResult;

        // Call web service
        iResult = BDServiceConnector.WebService.UpdateMessage( Environment.MachineName,
                                                      UserProfile.Email, m.ToMessageChunk(),
                                                                      null );
        if ( iResult == 0 )
        {
          try
          {
            _Bulletins.LockAccess();

            _Bulletins.WriteCache();           // store updated cache...
          }
          finally
          {
            _Bulletins.UnLockAccess();
          }

          // When Show expired is off, the bulletin disappears from the list after this resync.
          GetMessages();                     // update user's list
        }

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
        AppUtils.ShowStatusMessage ( "Bulletin expiry date set" );
      }
      catch ( Exception ex )
      {
        m.DateExpiry = oldexpiry;
        string message;
        if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
        {
          throw;
        }
        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
        AppUtils.ShowStatusMessage ( message );
      }
    }

    private void btnDelExpire_Click ( object sender, EventArgs e )
    {
    }

    /// <summary>
    /// Downloads the bulletin's content from the server into a temporary file and opens supported
    /// types in the browser dialog.
    /// </summary>
    private void btnShowContent_Click(object sender, EventArgs e)
    {
      byte[] filedata;
      MessageChunk msg;

      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle ) ];

      AppUtils.LogInfo ( "  Downloading bulletin content from server using " + WebServiceConnector.Instance.ServerAddress );

      AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
      AppUtils.ShowStatusMessage ( "Downloading bulletin.." );
      Application.DoEvents();

      try
      {
        int iResult;

        // Call web service
        iResult = BDServiceConnector.WebService.GetMessage( Environment.MachineName,
                                                   UserProfile.Email, m.PrimaryKey,
                                                     out msg, out filedata );

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
        AppUtils.ShowStatusMessage ( "Download complete" );
        // msg and filedata are used after the try only when this check passes. Every failure path
        // returns first.
        if ( iResult != 0 )
        {
          XtraMessageBox.Show ( strResources.stUnableToFindMessage );
          return;
        }
      }
      catch ( Exception ex )
      {
        string message;
        if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
          throw;

        AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
        AppUtils.ShowStatusMessage ( message );
        return;
      }

      // The extension comes from the server's fileType so that the browser dialog can recognise
      // the content.
      string tempfile = Path.ChangeExtension ( Path.GetTempFileName(), msg.fileType );

      // write file
      using ( FileStream fs = new FileStream( tempfile, FileMode.Create,
                                                            FileAccess.Write ) )
      {
        fs.Write ( filedata, 0, filedata.Length );
        fs.Close();
      }

      // Case-insensitive match on five extensions. Other types are written to disk but not opened.
      if ( ( msg.fileType.ToLower() == ".mht" ) || ( msg.fileType.ToLower() == ".pdf" ) ||
           ( msg.fileType.ToLower() == ".htm" ) || ( msg.fileType.ToLower() == ".html" ) ||
           ( msg.fileType.ToLower() == ".txt" ) )
        frmBrowserDlg.Execute ( this, msg.dateCreate, msg.subject, tempfile );
    }

    /// <summary>
    /// Builds a new bulletin from a chosen file, lets the user edit it, uploads it, then adds it to
    /// the cache and the list directly without a resync.
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
      AppUtils.LogInfo ( "  Performing new bulletin create " );

      BDBulletinClass m = new BDBulletinClass();
      m.Originator    = UserProfile.FirstName + " " + UserProfile.LastName;
      // A fresh GUID gives each new bulletin its own file identity.
      m.FileID        = Guid.NewGuid ( ).ToString();
      // Creation time is stored in UTC, in line with the expiry comparisons.
      m.DateCreate    = DateTime.Now.ToUniversalTime();

      // Start off with a world region selected
      if ( _Regions.WorldRegion() == -1 )
        m.Regions     = new string[0];
      else
        m.Regions     = new string[] { "WORLD" };

      // Get default file info
      if ( ! String.IsNullOrEmpty ( _SearchDir ) )
        openFileDialog1.InitialDirectory = _SearchDir;
      // Offers the last chosen file name as the default.
      openFileDialog1.FileName = _FileName;

      // Get file
      if ( openFileDialog1.ShowDialog ( this ) != DialogResult.OK )
        return;

      // Update defaults
      _SearchDir    = Path.GetDirectoryName ( openFileDialog1.FileName );
      // Remembered and saved through _UIPrefs when the form closes.
      _FileName     = Path.GetFileName ( openFileDialog1.FileName );

      // Display editor dialog
      string attachmentName = openFileDialog1.FileName;
      // attachmentName is passed by ref because the editor may replace the file the user picked.
      bool result = frmBDNewMessage.Execute( this, _Regions, _Bulletins.DataFolder,
                                             m, false, ref attachmentName );

      // Uploads only if the editor was confirmed and the final attachment file exists.
      if ( result && File.Exists ( attachmentName ) )
      {
        byte[] filedata;

        // read file contents
        using ( FileStream fs = new FileStream( attachmentName, FileMode.Open,
                                                          FileAccess.Read,
                                                          FileShare.ReadWrite ) )
        {
          // The whole file is read into memory for upload. Convert.ToInt32 throws for files over
          // int.MaxValue bytes.
          filedata = new byte[ fs.Length ];
          fs.Read( filedata, 0, Convert.ToInt32 ( fs.Length ) );
          fs.Close();
        }

        m.FileType      = Path.GetExtension ( attachmentName );
        m.LastUpdate    = DateTime.Now.ToUniversalTime();
        // FileDate takes the file system's local last-write time.
        m.FileDate      = File.GetLastWriteTime ( attachmentName );

        // Built before PrimaryKey is assigned, so the upload carries the bulletin without its
        // server key.
        MessageChunk msg = m.ToMessageChunk();

        // Upload to server
        try
        {
          AppUtils.LogInfo ( "  Creating bulletin on server using " + WebServiceConnector.Instance.ServerAddress );

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
          AppUtils.ShowStatusMessage ( "Creating bulletin.." );
          Application.DoEvents();

          // SetMessage returns the server's key for the new bulletin.
          m.PrimaryKey = BDServiceConnector.WebService.SetMessage( Environment.MachineName,
                                                          UserProfile.Email, msg, filedata );

          _Bulletins.AddMessage( m );
          // Added straight to the display list, so the new row appears even if the current filters
          // would hide it.
          _DisplayList.Add ( m );
          gridControl1.RefreshDataSource();

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
          AppUtils.ShowStatusMessage ( "New bulletin created" );

          try
          {
            _Bulletins.LockAccess();

            _Bulletins.WriteCache();         // store updated cache...
          }
          finally
          {
            _Bulletins.UnLockAccess();
          }
        }
        catch ( Exception ex )
        {
          string message;
          if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
          {
            throw;
          }
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( message );
        }
      }
    }

    /// <summary>
    /// Ensures a local copy of the content exists, then runs the editor and uploads the edited
    /// bulletin and any replacement file.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
      byte[] filedata;

      AppUtils.LogInfo ( "  Performing bulletin edit" );

      // If focus is 'none' then exit now
      if ( gridView1.FocusedRowHandle == Int32.MinValue )
        return;

      // Locate selected message
      BDBulletinClass m = _DisplayList[ gridView1.GetDataSourceRowIndex (
                                                   gridView1.FocusedRowHandle ) ];

      // Get local file...
      string dataFolder = _Bulletins.DataFolder;

      // The cached content path is the cache's data folder joined to the bulletin's file name.
      string diskpath = dataFolder + m.BulletinFile();
      // Content is downloaded only when no local copy exists.
      if ( ! File.Exists ( diskpath ) )
      {
        // grab a copy...
        try
        {
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
          AppUtils.ShowStatusMessage ( "Downloading content..." );

          MessageChunk msg;
          int iResult;

          // Call web service
          iResult = BDServiceConnector.WebService.GetMessage( Environment.MachineName,
                                                     UserProfile.Email, m.PrimaryKey,
                                                             out msg, out filedata );

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
          AppUtils.ShowStatusMessage ( "Download complete" );

          // The result is checked before anything is written, so a failed download leaves no file.
          if ( iResult != 0 )
          {
            XtraMessageBox.Show ( strResources.stUnableToFindMessage );
            return;
          }

          //save to temp file
          using ( FileStream fs = new FileStream( dataFolder + m.BulletinFile(),
                                                  FileMode.Create, FileAccess.Write ) )
          {
            fs.Write ( filedata, 0, filedata.Length );
            fs.Close();
          }
        }
        catch ( Exception ex )
        {
          // After a recognised service error, execution still continues to the editor.
          string message;
          if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
            throw;

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( message );
        }
      }

      // Starts empty. The editor sets it only when a file is picked, and File.Exists then decides
      // whether new content is sent.
      string attachmentName = "";

      bool result = frmBDNewMessage.Execute(this, _Regions, _Bulletins.DataFolder,
                                             m, false, ref attachmentName);

      if (result)
      {
        // read updated/new file contents
        if ( File.Exists ( attachmentName ) )
        {
          using ( FileStream fs = new FileStream( attachmentName, FileMode.Open,
                                                                  FileAccess.Read,
                                                                  FileShare.ReadWrite ) )
          {
            // The new content replaces the cached copy so that later edits find it locally.
            filedata = new byte[ fs.Length ];
            fs.Read ( filedata, 0, Convert.ToInt32 ( fs.Length ) );
            fs.Close ( );
          }

          // update changed local copy
          using ( FileStream fs = new FileStream( dataFolder + m.BulletinFile(),
                                                    FileMode.Create, FileAccess.Write ) )
          {
            fs.Write ( filedata, 0, filedata.Length );
            fs.Close ( );
          }

          m.FileType      = Path.GetExtension ( attachmentName );
          m.FileDate      = File.GetLastWriteTime ( attachmentName );
        }
        else
          filedata = new byte[ 0 ];

        // Upload to server
        try
        {
          AppUtils.LogInfo ( "  Sending edited bulletin to server using " + WebServiceConnector.Instance.ServerAddress );

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Connecting );
          AppUtils.ShowStatusMessage ( "Creating bulletin.." );
          Application.DoEvents();

          MessageChunk msg = m.ToMessageChunk();

          BDServiceConnector.WebService.UpdateMessage( Environment.MachineName,
                                                    UserProfile.Email, msg, filedata );

          // Refreshes the grid in place. The edit does not call GetMessages, so the row stays even
          // if the filters would now exclude it.
          gridControl1.RefreshDataSource();

          try
          {
            _Bulletins.LockAccess();

            _Bulletins.WriteCache();         // store updated cache...
          }
          finally
          {
            _Bulletins.UnLockAccess();
          }

          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.Ready );
          AppUtils.ShowStatusMessage ( "Bulletin edited" );
        }
        catch ( Exception ex )
        {
          string message;
          if ( ! InternetConnection.CheckServiceException ( ex, out message ) )
          {
            throw;
          }
          AppUtils.ShowConnectionStatus ( ServerConnectionStatus.NoConnect );
          AppUtils.ShowStatusMessage ( message );
        }
      }
    }
    #endregion

    #region Implementation of IFormTranslationCheck
    /// <summary>
    /// Reports a single view for the translation check.
    /// </summary>
    public int GetNumTranslationViews()
    {
      return 1;
    }

    public void ShowTranslationView ( int view )
    {
      // Set before Show so that Load skips the network calls and data binding.
      _TransCheck = true;

      // Show the form
      Show ( );
    }

    /// <summary>
    /// These explicit interface members forward to the form's own Hide, Close and Location.
    /// </summary>
    void Calnoza.WinForms.IFormTranslationCheck.Hide ( )
    {
      base.Hide ( );
    }

    void Calnoza.WinForms.IFormTranslationCheck.Close ( )
    {
      base.Close ( );
    }

    Point Calnoza.WinForms.IFormTranslationCheck.Location
    {
      get
      {
        return base.Location;
      }
      set
      {
        base.Location = value;
      }
    }
    #endregion
  }
}
