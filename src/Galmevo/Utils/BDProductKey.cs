using System;
using System.Xml;

namespace Galmevo.Utils
{
    /// <summary>
    /// A product key the configuration offers (a Product node under Keys): ID, Name, localized
    /// Description, InternalOnly, Enabled and Regions, read like BDSoftware's nodes.
    /// </summary>
    public class BDProductKey
    {
        private string[] _RestrictedRegions = new string[0];

        public string ID { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool InternalOnly { get; private set; }
        public bool Enabled { get; private set; }

        public void Load(XmlNode node, string culture)
        {
            ID = node["ID"] == null ? "" : node["ID"].InnerText;
            Name = node["Name"] == null ? "" : node["Name"].InnerText;
            var c = node.SelectNodes("Description[@lang='" + culture + "']");
            if (c.Count == 0)
            {
                c = node.SelectNodes("Description[@lang='en']");
            }
            Description = c.Count == 0 ? "" : c[0].InnerText;
            // Like BDSoftware, a key is internal only unless the configuration says otherwise.
            InternalOnly = node["InternalOnly"] == null || XmlConvert.ToBoolean(node["InternalOnly"].InnerText);
            Enabled = node["Enabled"] == null || XmlConvert.ToBoolean(node["Enabled"].InnerText);
            XmlNode regionsNode = node["Regions"];
            _RestrictedRegions = new string[regionsNode == null ? 0 : regionsNode.ChildNodes.Count];
            for (int t = 0; t < _RestrictedRegions.Length; t++)
            {
                _RestrictedRegions[t] = regionsNode.ChildNodes[t].InnerText.ToUpper();
            }
        }

        public bool Valid()
        {
            return !string.IsNullOrEmpty(ID) && !string.IsNullOrEmpty(Name);
        }

        /// <summary>
        /// No restriction list means every region is allowed.
        /// </summary>
        public bool AllowedRegion(string region)
        {
            return _RestrictedRegions.Length == 0 || Array.IndexOf(_RestrictedRegions, region.ToUpper()) > -1;
        }

        /// <summary>
        /// Gets the key from the server and activates it (registered desktop users only).
        /// </summary>
        public bool Download(BDProtection protection, string name)
        {
            return protection.ActivateProduct(ID, name) == 0;
        }
    }
}
