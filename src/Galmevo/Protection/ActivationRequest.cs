/*
 * Holds a 20-byte activation request. Bytes 0–15 are the installation ID, 16–17 are a
 * little-endian sequence number, and 18–19 are a little-endian checksum over the first 18 bytes.
 * Getters copy slices out of data, setters write into it, and ToString encodes the whole buffer
 * through CopyProtection.
 */
namespace Galmevo.Protection
{
    using System;

    public class ActivationRequest {
        public byte[] data = new byte[20];  // the raw data acting as a buffer for encoding or decoding

        public byte[] InstallationID {
            get {
                byte[] bytes = new byte[16];
                Buffer.BlockCopy(data, 0, bytes, 0, 16);
                return bytes;
            }
        }

        public UInt16 RequestSeq {
            get {
                // Little-endian: data[16]=0x34 and data[17]=0x12 give 0x1234.
                return (UInt16)(data[17] * 256 + data[16]);
            }
            set {
                data[16] = (byte)(value & 0xFF);
                data[17] = (byte)(value >> 8);
            }
        }

        public UInt16 CRC {
            get {
                return (UInt16)(data[19] * 256 + data[18]);
            }
            set {
                data[18] = (byte)(value & 0xFF);
                data[19] = (byte)(value >> 8);
            }
        }

        public byte[] DataBlock {
            get {
                byte[] bytes = new byte[18];
                Buffer.BlockCopy(data, 0, bytes, 0, 18);
                return bytes;
            }
        }

        public void Reset() {
            // Replaces the array rather than zeroing it, so any outside reference to the old data
            // array keeps its old bytes.
            data = new byte[20];
        }

        public bool IsEmpty() {
            return CopyProtection.CheckForZero(data, 20);
        }

        public bool Valid() {
            // An all-zero request is accepted without checking its CRC.
            if (IsEmpty())
                return true;
            return CRC == CopyProtection.CRC16Blk(data, 18);
        }

        public override string ToString() {
            string encStr;
            CopyProtection.EncodeBlock(20, 4, data, out encStr);
            return encStr;
        }
    }
}
