// BMSServer: stand-in for the vendor's BMS web server, which cannot be had. A console program (HttpListener on
// 127.0.0.1) that answers SOAP 1.1 document/literal calls on the paths of the program's proxies:
// BMSDesktop/DesktopService.asmx, BMSAuthenticate/AuthService.asmx and BMSLicence/LicenceService.asmx (a GET on a
// service path lists its operations). It keeps its data in the folder it is given: config.xml (the software and key
// lists, sent encoded with the program's PrefValidator), regions.xml and messages.xml with documents/ (bulletins),
// patches.xml with patches/ (updates), downloads/ (served over plain HTTP) and profiles/ (stored profiles).
// Licence and sign-in calls are always refused: it never grants, activates or validates a key.
// Usage: BMSServer.exe [port, default 8731] [data folder, default the "data" folder beside the program]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ZentaTec;

namespace BMSServer
{
    [XmlType(Namespace = Server.NS)]
    public class MessageChunk
    {
        public int pkey; public string originator; public DateTime dateCreate; public DateTime dateExpiry; public string[] regions;
        public int isInternal; public bool publish; public string subject; public string culture; public int importance;
        public string fileType; public DateTime lastUpdated; public string fileID; public bool deleted; public DateTime fileDate;
    }

    [XmlType(Namespace = Server.NS)]
    public class RegionChunk { public int _RegionID; public string _RegionName; public int _ParentID; }

    [XmlType(Namespace = Server.NS)]
    public class RemoteFileInformation
    {
        public int FileID; public string FileName; public string FileVer; public DateTime FileDate; public int FileCRC;
        public int FileSize; public string Location; public string Regions;
    }

    /// <summary>One SOAP call: the arguments of the request element and the results, in order.</summary>
    class Call
    {
        public string Method, Host;
        public XmlElement Request;
        public List<KeyValuePair<string, object>> Results = new List<KeyValuePair<string, object>>();
        XmlElement Arg(string name) { return Request[name, Server.NS]; }
        public string Str(string name) { return Arg(name)?.InnerText; }
        public int Int(string name) { return XmlConvert.ToInt32(Str(name)); }
        public bool Bool(string name) { return XmlConvert.ToBoolean(Str(name)); }
        public DateTime Date(string name) { return XmlConvert.ToDateTime(Str(name), XmlDateTimeSerializationMode.Utc); }
        public byte[] Bytes(string name) { string s = Str(name); return s == null ? null : Convert.FromBase64String(s); }
        public T Obj<T>(string name) { return (T)Server.Ser(typeof(T), name).Deserialize(new XmlNodeReader(Arg(name))); }
        public Call Ret(object value) { return Out(Method + "Result", value); }
        public Call Out(string name, object value) { Results.Add(new KeyValuePair<string, object>(name, value)); return this; }
    }

    class Server
    {
        public const string NS = "http://tempuri.org/";
        const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        const int REFUSED = 12;  // "The activation has failed" in the program's key messages
        static readonly Dictionary<string, XmlSerializer> _Sers = new Dictionary<string, XmlSerializer>();
        readonly string _Data;
        readonly Dictionary<string, Dictionary<string, Action<Call>>> _Services = new Dictionary<string, Dictionary<string, Action<Call>>>();
        List<MessageChunk> _Messages;

        public static XmlSerializer Ser(Type type, string root)
        {
            string key = type.FullName + "|" + root;
            if (!_Sers.ContainsKey(key)) _Sers[key] = new XmlSerializer(type, new XmlRootAttribute(root) { Namespace = NS });
            return _Sers[key];
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            string data = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            new Server(data).Run(port);
        }

        Server(string data)
        {
            _Data = data;
            _Messages = Load<List<MessageChunk>>("messages.xml", "Messages") ?? new List<MessageChunk>();
            var desk = _Services["bmsdesktop/desktopservice.asmx"] = new Dictionary<string, Action<Call>>
            {
                ["TestConnection"] = c => c.Ret(string.Format("BMSServer at {0}, {1:u}", c.Host, DateTime.UtcNow)),
                ["UpdateProfile"] = UpdateProfile,
                ["Command"] = Command,
                ["GetRegions"] = c => c.Ret(0).Out("regions", Load<List<RegionChunk>>("regions.xml", "Regions").ToArray()),
                ["GetMessages"] = GetMessages,
                ["GetMessageList"] = c => { DateTime since = c.Date("since"); c.Ret(0).Out("messages", _Messages.Where(m => m.lastUpdated.ToUniversalTime() > since).ToArray()); },
                ["GetMessage"] = GetMessage,
                ["SetMessage"] = SetMessage,
                ["UpdateMessage"] = UpdateMessage,
                ["DeleteMessage"] = c => c.Ret(MarkDeleted(c.Int("pkey"), true)),
                ["UndeleteMessage"] = c => c.Ret(MarkDeleted(c.Int("pkey"), false)),
                ["GetLatestPatch2"] = GetLatestPatch,
                ["GetPatchList2"] = GetPatchList,
                ["DownloadFile2"] = DownloadFile,
                // licence calls: always refused
                ["CreateProductKey"] = c => c.Ret(REFUSED).Out("productKey", ""),
                ["CreateMasterKey"] = c => c.Ret(REFUSED).Out("productKey", ""),
                ["ActivateKey"] = c => c.Ret(REFUSED).Out("activationKey", ""),
                ["ReleaseProductKey"] = c => c.Ret(REFUSED),
                ["ValidateKeys"] = c => c.Ret(REFUSED),
                ["ValidateKeys2"] = c => c.Ret(REFUSED),
            };
            _Services["bmsauthenticate/authservice.asmx"] = new Dictionary<string, Action<Call>>
            {
                ["TestConnection"] = desk["TestConnection"],
                ["CreatePassKey"] = c => c.Ret(""),  // "" means not authenticated
            };
            _Services["bmslicence/licenceservice.asmx"] = new Dictionary<string, Action<Call>>
            {
                ["PerformActivation"] = c => c.Ret(Refusal()).Out("activationKey", ""),
                ["RefreshActivation"] = c => c.Ret(Refusal()).Out("activationKey", ""),
                ["ReleaseActivation"] = c => c.Ret(Refusal()),
            };
        }

        static string Refusal()
        {
            return "<Response><Result>1</Result><Reason>" + REFUSED + "</Reason><Message>Refused: this server grants no licences</Message></Response>";
        }

        void Run(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Console.WriteLine("BMSServer listening on http://127.0.0.1:{0}/, data in {1}", port, _Data);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Handle(ctx); }
                catch (Exception ex) { Console.WriteLine(ex.Message); }
                try { ctx.Response.Close(); } catch { }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            Dictionary<string, Action<Call>> service;
            if (!_Services.TryGetValue(path.ToLowerInvariant(), out service))
            {
                string file = Path.Combine(_Data, "downloads", Path.GetFileName(path));
                if (path.StartsWith("downloads/", StringComparison.OrdinalIgnoreCase) && File.Exists(file))
                    Reply(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
                else
                    Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                return;
            }
            // Any request that is not a POST gets this list, whatever its query; an ASP.NET asmx
            // service answers ?WSDL with the service's WSDL, which this server never produces.
            if (ctx.Request.HttpMethod != "POST")
            {
                // the service description page, as an asmx service gives one
                string page = "<html><body><h1>" + path + "</h1><ul>" + string.Concat(service.Keys.Select(k => "<li>" + k + "</li>")) + "</ul></body></html>";
                Reply(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));
                return;
            }
            var doc = new XmlDocument();
            doc.Load(ctx.Request.InputStream);
            var call = new Call { Host = ctx.Request.Url.Authority };
            call.Request = doc.DocumentElement?["Body", SOAP]?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            // The method is the local name of the first element inside soap:Body, and the
            // SOAPAction header is not read; an ASP.NET asmx service by default picks the method
            // from SOAPAction.
            call.Method = call.Request?.LocalName;
            Console.WriteLine("{0:HH:mm:ss} {1} {2}", DateTime.Now, path, call.Method);
            try
            {
                if (call.Method == null || !service.ContainsKey(call.Method)) throw new InvalidOperationException("Unknown method " + call.Method);
                service[call.Method](call);
            }
            catch (Exception ex)
            {
                Reply(ctx, 500, "text/xml; charset=utf-8", Envelope(w =>
                {
                    w.WriteStartElement("soap", "Fault", SOAP);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", ex.Message);
                    w.WriteEndElement();
                }));
                return;
            }
            Reply(ctx, 200, "text/xml; charset=utf-8", Envelope(w =>
            {
                w.WriteStartElement(call.Method + "Response", NS);
                var ns = new XmlSerializerNamespaces();
                ns.Add("", NS);
                foreach (var r in call.Results.Where(r => r.Value != null))
                    Ser(r.Value.GetType(), r.Key).Serialize(w, r.Value, ns);
                w.WriteEndElement();
            }));
        }

        static byte[] Envelope(Action<XmlWriter> body)
        {
            var ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SOAP);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SOAP);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }

        static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        string DataPath(params string[] parts) { return Path.Combine(new[] { _Data }.Concat(parts).ToArray()); }

        T Load<T>(string file, string root) where T : class
        {
            if (!File.Exists(DataPath(file))) return null;
            using (var s = File.OpenRead(DataPath(file))) return (T)Ser(typeof(T), root).Deserialize(s);
        }

        void SaveMessages()
        {
            using (var s = File.Create(DataPath("messages.xml"))) Ser(_Messages.GetType(), "Messages").Serialize(s, _Messages);
        }

        void UpdateProfile(Call c)
        {
            string who = c.Str("userName");
            if (string.IsNullOrEmpty(who)) who = c.Str("machineName");
            Directory.CreateDirectory(DataPath("profiles"));
            var doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Profile"));
            foreach (string n in new[] { "machineName", "userName", "installID", "firstName", "lastName", "organisation", "regionCode" })
                root.AppendChild(doc.CreateElement(n)).InnerText = c.Str(n) ?? "";
            root.SetAttribute("updated", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc));
            doc.Save(DataPath("profiles", string.Concat(who.Select(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == '@' ? ch : '_')) + ".xml"));
            c.Ret(0);
        }

        void Command(Call c)
        {
            if (PrefValidator.Configd(c.Str("command") ?? "") != "APPCONFIG")
            {
                c.Ret(1).Out("data", "");
                return;
            }
            // the download links point at this server, as the client reached it
            string config = File.ReadAllText(DataPath("config.xml"), Encoding.UTF8).Replace("{server}", c.Host);
            c.Ret(0).Out("data", PrefValidator.Confige(config));
        }

        // The region and its ancestors in the region tree, by name; the tree's root (the whole world) always.
        List<string> RegionLine(string region)
        {
            var regions = Load<List<RegionChunk>>("regions.xml", "Regions") ?? new List<RegionChunk>();
            var line = new List<string>();
            RegionChunk r = regions.FirstOrDefault(x => string.Equals(x._RegionName, region, StringComparison.OrdinalIgnoreCase));
            for (int guard = 0; r != null && guard < 100; guard++)
            {
                line.Add(r._RegionName.ToUpperInvariant());
                r = regions.FirstOrDefault(x => x._RegionID == r._ParentID);
            }
            line.AddRange(regions.Where(x => !regions.Any(p => p._RegionID == x._ParentID)).Select(x => x._RegionName.ToUpperInvariant()));
            return line;
        }

        // A user's bulletins: published ones (and deleted ones, so the cache drops them) updated since the date, for
        // the user's region or a region above it (none means everybody) and for the user's kind (0 all, 1 internal,
        // 2 external). Drafts stay on the server; expired ones are sent and the cache removes them.
        void GetMessages(Call c)
        {
            DateTime since = c.Date("since");
            bool internalUser = c.Bool("internalUser");
            List<string> line = RegionLine(c.Str("region"));
            c.Ret(0).Out("messages", _Messages.Where(m => m.lastUpdated.ToUniversalTime() > since && (m.publish || m.deleted)
                && (m.isInternal == 0 || (m.isInternal == 1) == internalUser)
                && (m.regions == null || m.regions.Length == 0 || m.regions.Any(r => line.Contains((r ?? "").ToUpperInvariant())))).ToArray());
        }

        void GetMessage(Call c)
        {
            MessageChunk m = _Messages.FirstOrDefault(x => x.pkey == c.Int("pkey"));
            if (m == null)
            {
                c.Ret(1);
                return;
            }
            string file = DataPath("documents", m.pkey + ".dat");
            c.Ret(0).Out("message", m).Out("content", File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
        }

        void StoreMessage(MessageChunk m, byte[] content)
        {
            m.lastUpdated = DateTime.UtcNow;
            if (content != null && content.Length > 0)
            {
                Directory.CreateDirectory(DataPath("documents"));
                File.WriteAllBytes(DataPath("documents", m.pkey + ".dat"), content);
            }
            SaveMessages();
        }

        void SetMessage(Call c)
        {
            var m = c.Obj<MessageChunk>("message");
            m.pkey = _Messages.Count == 0 ? 1 : _Messages.Max(x => x.pkey) + 1;
            _Messages.Add(m);
            StoreMessage(m, c.Bytes("content"));
            c.Ret(m.pkey);
        }

        // Replaces the bulletin's details; the document only when content is sent (null or empty keeps it).
        void UpdateMessage(Call c)
        {
            var m = c.Obj<MessageChunk>("message");
            int i = _Messages.FindIndex(x => x.pkey == m.pkey);
            if (i < 0)
            {
                c.Ret(1);
                return;
            }
            _Messages[i] = m;
            StoreMessage(m, c.Bytes("content"));
            c.Ret(0);
        }

        int MarkDeleted(int pkey, bool deleted)
        {
            MessageChunk m = _Messages.FirstOrDefault(x => x.pkey == pkey);
            if (m == null) return 1;
            m.deleted = deleted;
            StoreMessage(m, null);
            return 0;
        }

        XmlElement Patches()
        {
            var doc = new XmlDocument();
            doc.Load(DataPath("patches.xml"));
            return doc.DocumentElement;
        }

        // The highest numbered patch for the application and promotion.
        void GetLatestPatch(Call c)
        {
            string guid = c.Str("appGUID") ?? "", promotion = c.Str("promotion") ?? "";
            XmlElement p = Patches().ChildNodes.OfType<XmlElement>()
                .Where(x => string.Equals(x.GetAttribute("AppGUID"), guid, StringComparison.OrdinalIgnoreCase)
                         && string.Equals(x.GetAttribute("Promotion"), promotion, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => int.Parse(x.GetAttribute("Number"))).FirstOrDefault();
            if (p == null)
            {
                c.Ret(1).Out("patchID", -1).Out("patchNumber", 0).Out("description", "").Out("date", DateTime.MinValue)
                    .Out("message", string.Format("No patch for application {0} ({1})", guid, promotion));
                return;
            }
            c.Ret(0).Out("patchID", int.Parse(p.GetAttribute("ID"))).Out("patchNumber", int.Parse(p.GetAttribute("Number")))
                .Out("description", p.GetAttribute("Description")).Out("date", XmlConvert.ToDateTime(p.GetAttribute("Date"), XmlDateTimeSerializationMode.Utc))
                .Out("message", "");
        }

        // A patch file's details; its size, CRC-32 and date come from the file itself.
        RemoteFileInformation PatchFile(XmlElement patch, XmlElement f, out string path)
        {
            string location = f.GetAttribute("Location");
            path = DataPath("patches", patch.GetAttribute("ID"), location.Replace('\\', '/'), f.GetAttribute("Name"));
            byte[] bytes = File.ReadAllBytes(path);
            return new RemoteFileInformation
            {
                FileID = int.Parse(f.GetAttribute("ID")), FileName = f.GetAttribute("Name"), FileVer = f.GetAttribute("Version"),
                FileDate = File.GetLastWriteTimeUtc(path), FileCRC = (int)Crc32(bytes), FileSize = bytes.Length,
                Location = location, Regions = f.GetAttribute("Regions")
            };
        }

        // The patch's files for the region (a file with no regions, or a call with none, takes every file).
        void GetPatchList(Call c)
        {
            string id = c.Int("patchID").ToString(), region = c.Str("region") ?? "";
            XmlElement patch = Patches().ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.GetAttribute("ID") == id);
            if (patch == null)
            {
                c.Ret(1).Out("fileList", "");
                return;
            }
            var doc = new XmlDocument();
            XmlNode list = doc.AppendChild(doc.CreateElement("Files"));
            foreach (XmlElement f in patch.ChildNodes.OfType<XmlElement>())
            {
                string regions = f.GetAttribute("Regions");
                if (region != "" && regions != "" && !regions.Split(',').Any(r => string.Equals(r.Trim(), region, StringComparison.OrdinalIgnoreCase)))
                    continue;
                string path;
                RemoteFileInformation rfi = PatchFile(patch, f, out path);
                XmlNode node = list.AppendChild(doc.CreateElement("File"));
                foreach (var v in new Dictionary<string, string> { ["FileID"] = rfi.FileID.ToString(), ["FileName"] = rfi.FileName,
                    ["FileVer"] = rfi.FileVer, ["FileDate"] = XmlConvert.ToString(rfi.FileDate, XmlDateTimeSerializationMode.Utc),
                    ["FileCRC"] = rfi.FileCRC.ToString(), ["FileSize"] = rfi.FileSize.ToString(), ["Location"] = rfi.Location, ["Regions"] = rfi.Regions })
                    node.AppendChild(doc.CreateElement(v.Key)).InnerText = v.Value;
            }
            c.Ret(0).Out("fileList", list.OuterXml);
        }

        void DownloadFile(Call c)
        {
            string id = c.Int("fileID").ToString();
            foreach (XmlElement patch in Patches().ChildNodes.OfType<XmlElement>())
                foreach (XmlElement f in patch.ChildNodes.OfType<XmlElement>().Where(x => x.GetAttribute("ID") == id))
                {
                    string path;
                    RemoteFileInformation rfi = PatchFile(patch, f, out path);
                    var ms = new MemoryStream();
                    using (var gz = new GZipStream(ms, CompressionMode.Compress))
                    {
                        byte[] b = File.ReadAllBytes(path);
                        gz.Write(b, 0, b.Length);
                    }
                    c.Ret(0).Out("info", rfi).Out("contents", ms.ToArray());
                    return;
                }
            c.Ret(1).Out("info", new RemoteFileInformation { FileID = int.Parse(id), FileName = "" });
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
