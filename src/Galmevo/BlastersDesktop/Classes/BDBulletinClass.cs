/*
 * Holds one bulletin's metadata and moves it between three forms: the server's MessageChunk, XML
 * through the extended reader and writer, and display strings. The constructor and ToMessageChunk
 * carry the same fields. Archived, Alerted and Downloaded are not part of the chunk, so they exist
 * only in the local XML and keep their defaults when a bulletin is built from a chunk. ReadXml and
 * WriteXml use matching element names, and Archived is stored under "BeenRead".
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using Calnoza.Utils.IO;
using Calnoza.WinForms;

using Galmevo.BlastersDesktop.BMSDesktop;

namespace Galmevo.BlastersDesktop.Classes {
    /// <summary>
    /// Summary description for bulletinClass.
    /// </summary>

    [XSerializable]
    public class BDBulletinClass : IXmlSerializable {

        /// <summary>
        /// Audience code used by strIsInternal and IsVisible: 0 is all users, 1 registered users,
        /// and any other value non-registered users.
        /// </summary>
        private int _IsInternal;
        private bool _Published, _Archived, _Deleted, _Alerted;

        /// <summary>
        /// Stays -1 until it is set from a message chunk, from XML or through the property.
        /// </summary>
        private int _PrimaryKey = -1;
        private string _Originator = "";
        private DateTime _DateCreate = DateTime.Now;
        /// <summary>
        /// The default constructor replaces this with one year from now, and the chunk constructor
        /// replaces it with the server's value.
        /// </summary>
        private DateTime _DateExpiry = DateTime.MaxValue;
        private DateTime _FileDate = DateTime.MinValue;
        /// <summary>
        /// Starts as an empty array so strRegions and WriteXml have something to iterate; the
        /// setter and the chunk constructor can replace it with any array, null included.
        /// </summary>
        private string[] _Regions = new string[0];
        private string _Subject = "New message";
        private string _Culture = "en";
        private int _Importance = 1;        // 0 = high, 1 = normal, 2 = low
        private string _FileType = "";      // ".mdb", ".xml" etc
        private string _FileID = "";
        /// <summary>
        /// DateTime.MinValue here and in _Downloaded means the date has not been set.
        /// </summary>
        private DateTime _LastUpdate = DateTime.MinValue;
        private DateTime _Downloaded = DateTime.MinValue;


        #region Properties

        public int PrimaryKey {
            get { return _PrimaryKey; }
            set { _PrimaryKey = value; }
        }

        public string Originator {
            get { return _Originator; }
            set { _Originator = value; }
        }

        public DateTime DateCreate {
            get { return _DateCreate; }
            set { _DateCreate = value; }
        }

        public DateTime DateExpiry {
            get { return _DateExpiry; }
            set { _DateExpiry = value; }
        }

        /// <summary>
        /// Arrays are reference types, so the setter stores the caller's array itself and later
        /// changes to it show up here.
        /// </summary>
        public string[] Regions {
            get { return _Regions; }
            set { _Regions = value; }
        }

        public int IsInternal {
            get { return _IsInternal; }
            set { _IsInternal = value; }
        }

        public bool IsPublished {
            get { return _Published; }
            set { _Published = value; }
        }

        public string Subject {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public string Culture {
            get { return _Culture; }
            set { _Culture = value; }
        }

        public int Importance {
            get { return _Importance; }
            set { _Importance = value; }
        }

        public string FileType {
            get { return _FileType; }
            set { _FileType = value; }
        }

        public string FileID {
            get { return _FileID; }
            set { _FileID = value; }
        }

        public DateTime LastUpdate {
            get { return _LastUpdate; }
            set { _LastUpdate = value; }
        }

        public bool Deleted {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        public DateTime Downloaded {
            get { return _Downloaded; }
            set { _Downloaded = value; }
        }

        public DateTime FileDate {
            get { return _FileDate; }
            set { _FileDate = value; }
        }

        public bool Alerted {
            get { return _Alerted; }
            set { _Alerted = value; }
        }

        public bool Archived {
            get { return _Archived; }
            set { _Archived = value; }
        }

        #endregion

        #region String Comversion Properties

        /// <summary>
        /// Joins the regions with commas and trims the trailing comma. For example
        /// {"North","South"} becomes "North,South", and an empty array gives "".
        /// </summary>
        public string strRegions {
            get {
                string str = "";
                foreach(string s in _Regions) {
                    str = str + s + ",";
                }

                if (str.EndsWith(","))
                    str = str.Substring(0, str.Length -1);

                return str;
            }
        }

        /// <summary>
        /// Only 0 and 2 have their own labels, so 1, 5 or -1 all display as "Normal".
        /// </summary>
        public string strImportance {
            get {
                switch (_Importance) {
                    case 0: return "High";
                    case 2: return "Low";
                    default: return "Normal";
                }
            }
        }


        /// <summary>
        /// Any value other than 0 or 1, negatives included, displays as "Non registered users".
        /// </summary>
        public string strIsInternal {
            get {
                switch (_IsInternal) {
                    case 0: return "All users";
                    case 1: return "Registered users";
                    default: return "Non registered users";
                }
            }
        }

        #endregion

        //
        //  Construction
        //

        #region Construction and Initialisation

        /// <summary>
        /// Default constructor
        /// </summary>

        public BDBulletinClass() {
            // Overrides the DateTime.MaxValue field initialiser, which runs first.
            this._DateExpiry = DateTime.Now.AddYears(1);
        }

        /// <summary>
        /// Construct a bulletin from a message chunk passed back from the server
        /// </summary>
        /// <param name="message">The message chunk passed from the web server</param>

        public BDBulletinClass(MessageChunk message) {
            // Field initialisers still run first, so Archived and Alerted stay false and
            // Downloaded stays MinValue, because the chunk has no fields for them.
            _PrimaryKey = message.pkey;
            _Originator = message.originator;
            _DateCreate = message.dateCreate;
            _DateExpiry = message.dateExpiry;
            // Shares the chunk's regions array rather than copying it.
            _Regions = message.regions;
            _IsInternal = message.isInternal;
            _Published = message.publish;
            _Subject = message.subject;
            _Culture = message.culture;
            _Importance = message.importance;
            _FileType = message.fileType;
            _LastUpdate = message.lastUpdated;
            _FileID = message.fileID;
            _Deleted = message.deleted;
            _FileDate = message.fileDate;
        }

        /// <summary>
        /// Convert the current object to a message chunk
        /// </summary>
        /// <returns>A message chunk object</returns>

        public MessageChunk ToMessageChunk() {
            // Mirrors the chunk constructor field for field and leaves out the local-only
            // Archived, Alerted and Downloaded.
            MessageChunk message = new MessageChunk();
            message.pkey = this._PrimaryKey;
            message.originator = this._Originator;
            message.dateCreate = this._DateCreate;
            message.dateExpiry = this._DateExpiry;
            message.regions = this._Regions;
            message.isInternal = this._IsInternal;
            message.publish = this._Published;
            message.subject = this._Subject;
            message.culture = this._Culture;
            message.importance = this._Importance;
            message.fileType = this._FileType;
            message.lastUpdated = this._LastUpdate;
            message.fileID = this._FileID;
            message.deleted = this._Deleted;
            message.fileDate = this._FileDate;
            return message;
        }

        /// <summary>
        /// Archiving also sets Alerted, so an archived bulletin is recorded as alerted as well.
        /// </summary>
        public void SetArchived() {
            this._Archived = true;
            this._Alerted = true;
        }

        #endregion

        /// <summary>
        /// Return the full file name of the the file resource
        /// </summary>
        /// <returns>The name of the resource file</returns>

        public string BulletinFile() {
            // FileType carries its own dot, so FileID "abc" with FileType ".xml" gives "abc.xml".
            return this._FileID + this._FileType;
        }

        /// <summary>
        /// intUser picks which restricted audience passes. Code 0 passes for everyone, 1 only when
        /// intUser is true, and 2 only when it is false; any other code returns false. The
        /// non-short-circuit &amp; gives the same result as &amp;&amp; here.
        /// </summary>
        public bool IsVisible(bool intUser) {
            if (this._IsInternal == 0) // visible to all
                return true;

            if (this._IsInternal == 1 & intUser)
                return true;

            if (this._IsInternal == 2 & !intUser) {
                return true;
            }

            return false;
        }

        #region IXmlSerializable Members


        public XmlSchema GetSchema() {
            // Returns no schema; the layout is defined by ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader) {
            // The reader must be an XmlExtendedReader. Otherwise the "as" cast gives null and the
            // first read call throws.
            XmlExtendedReader xreader = reader as XmlExtendedReader;

            // Each call passes the field's current value as the second argument. The element names
            // and order match WriteXml, so a change to either method must be made in both.
            this._PrimaryKey = xreader.ReadInt("PrimaryKey", this._PrimaryKey);
            this._Originator = xreader.ReadString("Originator", this._Originator);
            this._DateCreate = xreader.ReadDateTime("DateCreate", this._DateCreate);
            this._DateExpiry = xreader.ReadDateTime("DateExpiry", this._DateExpiry);
            
            // Passed by ref so the reader can replace the whole array.
            xreader.ReadArray<string>("Regions", ref this._Regions);

            this._IsInternal = xreader.ReadInt("IsInternal", this._IsInternal);

            this._Published = xreader.ReadBool("Publish", this._Published);
            this._Subject = xreader.ReadString("Subject", this._Subject);

            this._Culture = xreader.ReadString("Culture", this._Culture);

            this._Importance = xreader.ReadInt("Importance", this._Importance);

            this._FileType = xreader.ReadString("FileType", this._FileType);

            this._LastUpdate = xreader.ReadDateTime("LastUpdate", this._LastUpdate);

            // The "BeenRead" element holds Archived, and WriteXml writes it under the same name.
            this._Archived = xreader.ReadBool("BeenRead", this._Archived);

            this._FileID = xreader.ReadString("FileID", this._FileID);

            this._Deleted = xreader.ReadBool("Deleted", this._Deleted);

            this._Downloaded = xreader.ReadDateTime("Downloaded", this._Downloaded);

            this._Alerted = xreader.ReadBool("Alerted", this._Alerted);

            this._FileDate = xreader.ReadDateTime("FileDate", this._FileDate);
        }

        public void WriteXml(XmlWriter writer) {
            // Like ReadXml, this needs the extended type. A plain XmlWriter makes xwriter null and
            // the first write throws.
            XmlExtendedWriter xwriter = writer as XmlExtendedWriter;

            xwriter.WriteValue("PrimaryKey", this._PrimaryKey);
            xwriter.WriteValue("Originator", this._Originator);
            xwriter.WriteValue("DateCreate", this._DateCreate);
            xwriter.WriteValue("DateExpiry", this._DateExpiry);
            xwriter.WriteArray("Regions", this._Regions);
            xwriter.WriteValue("IsInternal", this._IsInternal);
            xwriter.WriteValue("Publish", this._Published);
            xwriter.WriteValue("Subject", this._Subject);
            xwriter.WriteValue("Culture", this._Culture);
            xwriter.WriteValue("Importance", this._Importance);
            xwriter.WriteValue("FileType", this._FileType);
            xwriter.WriteValue("LastUpdate", this._LastUpdate);
            // Archived is written as "BeenRead" to match ReadXml.
            xwriter.WriteValue("BeenRead", this._Archived);
            xwriter.WriteValue("FileID", this._FileID);
            xwriter.WriteValue("Deleted", this._Deleted);
            xwriter.WriteValue("Downloaded", this._Downloaded);
            xwriter.WriteValue("Alerted", this._Alerted);
            xwriter.WriteValue("FileDate", this._FileDate);
        }


        #endregion
    }
}
