using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Galmevo.Utils
{
    /// <summary>
    /// Helpers shared by the desktop and the licence classes: stream copying, the XML replies of the
    /// web services, and finding the running Blaster's Desktop.
    /// </summary>
    public static class Utilities
    {
        public const string BD_PROCESSNAME = "BlastersDesktop";

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void CopyStream(Stream FromStream, Stream ToStream)
        {
            byte[] buffer = new byte[4096];
            int bytesRead;

            while ((bytesRead = FromStream.Read(buffer, 0, 4096)) > 0)
            {
                ToStream.Write(buffer, 0, bytesRead);
            }

            ToStream.Flush();

        }

        public static XmlElement CreateXMLDocument(string xmlIn)
        {
            // create XML DOM representation of XML string
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlIn);

            return doc.DocumentElement;
        }

        public static string MakeXMLCompliant(string xmlIn)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\" ?> " + xmlIn;
        }

        public static string GetResponseValue(XmlElement root, string FieldName)
        {
            XmlNode node = root.GetElementsByTagName(FieldName)[0];
            if (node == null)
                return "";
            if (node.ChildNodes.Count == 0)
                return "";
            return node.ChildNodes[0].Value;
        }

        /// <summary>
        /// The standard reply of the licence web service: Result 0 is success, otherwise Reason holds
        /// the server's reason code and Message its text. A reply without a Result is a failure.
        /// </summary>
        public static bool GetStandardResponseCodes(XmlElement root, out int reason, out string errorMsg)
        {
            int.TryParse(GetResponseValue(root, "Reason"), out reason);
            errorMsg = GetResponseValue(root, "Message");
            return GetResponseValue(root, "Result") == "0";
        }

        public static bool CheckBDIsRunning()
        {
            return BDProcesses().Length > 0;
        }

        /// <summary>
        /// Brings the running desktop to the front, so the user can activate there (Mono has no
        /// SetForegroundWindow: there the desktop stays where it is).
        /// </summary>
        public static void OpenBlastersDesktop()
        {
            foreach (Process p in BDProcesses())
            {
                try
                {
                    SetForegroundWindow(p.MainWindowHandle);
                }
                catch (EntryPointNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Under Mono the desktop's process is mono, with BlastersDesktop.exe on its command line.
        /// </summary>
        private static Process[] BDProcesses()
        {
            return Process.GetProcesses().Where(p => p.ProcessName == BD_PROCESSNAME || CommandLine(p).Contains(BD_PROCESSNAME + ".exe")).ToArray();
        }

        private static string CommandLine(Process p)
        {
            try
            {
                return File.ReadAllText("/proc/" + p.Id + "/cmdline");
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
