namespace Galmevo.Protection
{
    using System;

    /// <summary>
    /// A structure used to hold the product key
    /// </summary>
    public class ProductKey {
        public byte[] data = new byte[14];  // the raw data acting as a buffer for encoding or decoding

        /// <summary>
        /// Gets the product identifier
        /// </summary>
        public byte[] ProductCode {
            get {
                byte[] bytes = new byte[8];
                Buffer.BlockCopy(data, 0, bytes, 0, 8);
                return bytes;
            }
        }

        /// <summary>
        /// Gets the product's sequence number
        /// </summary>
        public uint SequenceNum {
            get {
                return ((uint)data[11] << 24) + ((uint)data[10] << 16) + ((uint)data[9] << 8) + (uint)data[8];
            }
        }

        /// <summary>
        /// Gets the crc16
        /// </summary>
        public UInt16 CRC16 {
            get {
                return (UInt16)(data[13] * 256 + data[12]);
            }
        }

        /// <summary>
        /// Gets the data blk
        /// </summary>
        public byte[] DataBlock {
            get {
                byte[] bytes = new byte[12];
                Buffer.BlockCopy(data, 0, bytes, 0, 12);
                return bytes;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProductKey()
        {
        }

        /// <summary>
        /// Construct the product key given the product identifier string
        /// and integer product sequence number
        /// </summary>
        public ProductKey(string productKey, int anID) {
            CopyProtection.StringToBlock(ref data, 8, productKey);
            data[8] = (byte)(anID & 0xFF);
            data[9] = (byte)((anID >> 8) & 0xFF);
            data[10] = (byte)((anID >> 16) & 0xFF);
            data[11] = (byte)((anID >> 24) & 0xFF);
            UInt16 crc = CopyProtection.CRC16Blk(data, 12);
            data[12] = (byte)(crc & 0xFF);
            data[13] = (byte)(crc >> 8);
        }

        /// <summary>
        /// Construct from a string
        /// </summary>
        public ProductKey(string keyStr) {
            int index = keyStr.IndexOf('-');
            string enc = keyStr.Substring(index + 1);
            if (!CopyProtection.DecodeBlock(14, ref data, enc) || !Valid()) {
                throw new System.ArgumentException("Bad product key");
            }
        }

        /// <summary>
        /// Get the string product Id
        /// </summary>
        public string ProductID {
            get {
                return CopyProtection.BlockToString(data, 8).ToUpper().Trim();
            }
        }

        /// <summary>
        /// Reset the product key
        /// </summary>
        public void Reset() {
            data = new byte[14];
        }

        /// <summary>
        /// Return true if the product key is empty
        /// </summary>
        public bool IsEmpty() {
            for (int index = 0; index < 14; index++) {
                if (data[index] != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Validate the contents of the product key
        /// </summary>
        public bool Valid() {
            return !IsEmpty() && CRC16 == CopyProtection.CRC16Blk(data, 12);
        }

        /// <summary>
        /// Formats into a human readable form
        /// </summary>
        public override string ToString() {
            string encStr;
            CopyProtection.EncodeBlock(14, 4, data, out encStr);
            return CopyProtection.BlockToString(this.ProductCode, 8).ToUpper() + "-" + encStr;
        }
    }
}
