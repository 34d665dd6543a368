// Stand-in for TKageyu.Utils.IconExtractor (Tsuda Kageyu's icon extractor; no package serves it).
// Written from its callers in BDInstalledSoftware: IconCount and GetIcon read the icon groups of an
// .exe or .dll by parsing the PE resource section itself (no Win32 calls, so it works under Mono),
// SplitIcon splits a multi-image icon into one icon per image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TKageyu.Utils
{
    public class IconExtractor : IDisposable
    {
        private const int RT_ICON = 3;
        private const int RT_GROUP_ICON = 14;

        // One complete .ico file image per icon group, in resource order.
        private readonly List<byte[]> _Icons = new List<byte[]>();

        public IconExtractor(string fileName)
        {
            byte[] pe = File.ReadAllBytes(fileName);
            int nt = BitConverter.ToInt32(pe, 0x3C);
            if (BitConverter.ToUInt32(pe, nt) != 0x4550)
                throw new ArgumentException("Not a PE file: " + fileName);
            int sections = BitConverter.ToUInt16(pe, nt + 6);
            int optional = nt + 24;
            int optSize = BitConverter.ToUInt16(pe, nt + 20);
            // The resource table is data directory 2; directories start at 96 (PE32) or 112 (PE32+).
            int dirs = optional + (BitConverter.ToUInt16(pe, optional) == 0x20B ? 112 : 96);
            int rsrcRva = BitConverter.ToInt32(pe, dirs + 16);
            if (rsrcRva == 0)
                return;
            int[,] sect = new int[sections, 3];
            for (int s = 0; s < sections; s++)
            {
                int h = optional + optSize + s * 40;
                sect[s, 0] = BitConverter.ToInt32(pe, h + 12);
                sect[s, 1] = Math.Max(BitConverter.ToInt32(pe, h + 8), BitConverter.ToInt32(pe, h + 16));
                sect[s, 2] = BitConverter.ToInt32(pe, h + 20);
            }
            Func<int, int> offset = rva =>
            {
                for (int s = 0; s < sections; s++)
                    if (rva >= sect[s, 0] && rva < sect[s, 0] + sect[s, 1])
                        return rva - sect[s, 0] + sect[s, 2];
                throw new InvalidDataException("Bad resource address");
            };
            int root = offset(rsrcRva);

            var images = new Dictionary<int, byte[]>();
            var groups = new List<byte[]>();
            foreach (var type in Entries(pe, root, 0))
            {
                if (type.Key != RT_ICON && type.Key != RT_GROUP_ICON)
                    continue;
                foreach (var name in Entries(pe, root, type.Value))
                {
                    // The first language of each resource is taken.
                    foreach (var lang in Entries(pe, root, name.Value))
                    {
                        int entry = root + lang.Value;
                        byte[] data = new byte[BitConverter.ToInt32(pe, entry + 4)];
                        Array.Copy(pe, offset(BitConverter.ToInt32(pe, entry)), data, 0, data.Length);
                        if (type.Key == RT_ICON)
                            images[name.Key] = data;
                        else
                            groups.Add(data);
                        break;
                    }
                }
            }

            // A group entry is an icon directory entry whose last field is the RT_ICON id (2 bytes)
            // instead of the file offset (4 bytes).
            foreach (byte[] g in groups)
            {
                int count = BitConverter.ToUInt16(g, 4);
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                w.Write((short)0); w.Write((short)1); w.Write((short)count);
                int pos = 6 + 16 * count;
                var parts = new List<byte[]>();
                for (int i = 0; i < count; i++)
                {
                    int e = 6 + 14 * i;
                    byte[] img;
                    images.TryGetValue(BitConverter.ToUInt16(g, e + 12), out img);
                    img = img ?? new byte[0];
                    w.Write(g, e, 8);
                    w.Write(img.Length);
                    w.Write(pos);
                    pos += img.Length;
                    parts.Add(img);
                }
                foreach (byte[] p in parts)
                    w.Write(p);
                _Icons.Add(ms.ToArray());
            }
        }

        /// <summary>Entries of the resource directory at root + dir: id (-1 if named), offset from root.</summary>
        private static IEnumerable<KeyValuePair<int, int>> Entries(byte[] pe, int root, int dir)
        {
            int at = root + dir;
            int n = BitConverter.ToUInt16(pe, at + 12) + BitConverter.ToUInt16(pe, at + 14);
            for (int i = 0; i < n; i++)
            {
                int e = at + 16 + i * 8;
                int name = BitConverter.ToInt32(pe, e);
                yield return new KeyValuePair<int, int>(name < 0 ? -1 : name, BitConverter.ToInt32(pe, e + 4) & 0x7FFFFFFF);
            }
        }

        public int IconCount
        {
            get { return _Icons.Count; }
        }

        public Icon GetIcon(int index)
        {
            return new Icon(new MemoryStream(_Icons[index]));
        }

        /// <summary>One icon per image of the given icon, in directory order.</summary>
        public static Icon[] SplitIcon(Icon icon)
        {
            var ms = new MemoryStream();
            icon.Save(ms);
            byte[] ico = ms.ToArray();
            int count = BitConverter.ToUInt16(ico, 4);
            var result = new List<Icon>();
            for (int i = 0; i < count; i++)
            {
                int e = 6 + 16 * i;
                int size = BitConverter.ToInt32(ico, e + 8);
                var one = new MemoryStream();
                var w = new BinaryWriter(one);
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                w.Write(ico, e, 12);
                w.Write(22);
                w.Write(ico, BitConverter.ToInt32(ico, e + 12), size);
                one.Position = 0;
                result.Add(new Icon(one));
            }
            return result.ToArray();
        }

        public void Dispose()
        {
            _Icons.Clear();
        }
    }
}
