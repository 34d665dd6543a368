/*
 * Holds a 20-byte activation key and answers licence questions about it. Byte 0 is a check byte,
 * byte 1 a licence code, bytes 2–3 a little-endian day count, and bytes 4–19 a 16-byte response.
 * Most queries copy the key, pass the copy through CopyProtection.ux and read fields from the
 * copy, so the stored bytes stay untouched. The full validation recomputes an MD5 over product,
 * install and request values, compares it with the response, then checks the day count against a
 * date according to the licence code. An all-zero key counts as empty.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

using Calnoza;
using Calnoza.WinForms;

namespace Galmevo.Protection
{
    public class ActivationKey
    {
        public byte[] data = new byte[20];
        private ushort uk;

        public ActivationKey() { }


        /// <summary>
        /// Copies only the 20 data bytes; the FirstActivation value held in uk is not copied.
        /// </summary>
        public ActivationKey(ActivationKey copy)
        {
            Array.Copy(copy.data, data, 20);
        }

        public byte zerobyte
        {
            get
            {
                return data[0];
            }
            set
            {
                data[0] = value;
            }
        }

        public byte LicenceCode
        {
            get
            {
                return (byte)data[1];
            }
            set
            {
                data[1] = value;
            }
        }

        public UInt16 DataVal
        {
            get
            {
                // Bytes 2 and 3 form a little-endian value: data[2]=0x34 and data[3]=0x12 read as
                // 0x1234 (4660). Setting 300 stores 44 in data[2] and 1 in data[3].
                return (ushort)(data[3] * 256 + data[2]);
            }
            set
            {
                data[2] = (byte)(value & 0xFF);
                data[3] = (byte)(value >> 8);
            }
        }

        public UInt16 FirstActivation
        {
            get
            {
                // This value lives in its own field, not in the 20 data bytes, so AsString and
                // ToString do not carry it.
                return uk;
            }
            set
            {
                uk = value;
            }
        }
        public byte[] Response
        {
            get
            {
                // Returns a fresh 16-byte copy of bytes 4–19, so changing the result leaves data
                // unchanged.
                byte[] tmp = new byte[16];
                Buffer.BlockCopy(data, 4, tmp, 0, 16);
                return tmp;
            }
        }

        public DateTime? ExpiryDate
        {
            get
            {
                ActivationKey sc = new ActivationKey(this);
                CopyProtection.ux(ref sc);

                int lc = sc.LicenceCode;
                // An empty key becomes -1 so it falls to the default case and yields null.
                if (IsEmpty())
                {
                    lc = -1;
                }
                switch (lc)
                {
                    case 2:
                        return CopyProtection.BaseDate.AddDays(sc.DataVal);
                    case 3:
                        // Code 3 counts DataVal days from the activation day offset, for example
                        // BaseDate + (100 + 30) days.
                        return CopyProtection.BaseDate.AddDays(sc.FirstActivation + sc.DataVal);

                    case 4:
                        // Code 4 is measured from the current clock, so the result changes on each
                        // call.
                        return DateTime.Now.AddDays(sc.DataVal);
                    default:
                        return null;
                }

            }
        }
        public void Reset()
        {
            data = new byte[20];
        }

        public string AsString
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < data.Length; ++i)
                {
                    // Each byte becomes one char, so the string always has 20 characters,
                    // including any zero bytes.
                    tmp += (char)data[i];
                }
                return tmp;
            }
            set
            {
                // Stores only the low byte of each char. A value longer than 20 characters throws
                // an index error, and a shorter one leaves the remaining bytes as they were.
                for (int i = 0; i < value.Length; i++)
                {
                    data[i] = (byte)value[i];
                }
 
            }
        }


        public override string ToString()
        {
             string s= "";
            CopyProtection.EncodeBlock(20, 4, data, out s);
            return s;

        }

        public bool IsEmpty()
        {
            return CopyProtection.CheckForZero(data, 20);
        }

        public bool Valid()
        {
            // An empty key passes this parameterless check, while the full Valid overload rejects
            // it.
            if (IsEmpty())
            {
                return true;
            }

            ActivationKey _key = new ActivationKey(this);
            CopyProtection.ux(ref _key);
            return (_key.zerobyte == 0);
        }

        public int LicenceType()
        {
            if (IsEmpty())
            {
                return 0;
            }
            ActivationKey sc = new ActivationKey(this);
            CopyProtection.ux(ref sc);
            return sc.LicenceCode;
        }

        public string LicenceDate(ActivationRequest request)
        {
            if (IsEmpty())
            {
                return "";
            }
            ActivationKey sc = new ActivationKey(this);
            CopyProtection.ux(ref sc);

            int rq;

            // A stored first-activation day takes priority, and the request sequence is used only
            // when it is zero. rq is used only by code 3.
            if (sc.FirstActivation > 0)
            {
                rq = sc.FirstActivation;
            }
            else
            {
                rq = request.RequestSeq;
            }

            if (sc.LicenceCode == 1)
            {
                return Language.vt(
                    "Your licence has no expiry date.");
            }
            if (sc.LicenceCode == 2)
            {
                return
                    string.Format(Language.vt("Your licence will expire on {0}."),
                                  CopyProtection.BaseDate.AddDays(sc.DataVal));
            }
            if (sc.LicenceCode == 3)
            {
                return  string.Format(
                                     Language.vt(
                                         "Your licence has been activated for {0} days (from {1})."), sc.DataVal,
                                                                          CopyProtection.BaseDate.AddDays(
                                                                              sc.DataVal +
                                                                              rq));
            }
            if (sc.LicenceCode == 4)
            {
                return
                string.Format(Language.vt("This licence will expire on {0}."),
                                 CopyProtection.BaseDate.AddDays(sc.DataVal + request.RequestSeq));
            }
            return Language.vt(
                "No licence has been activated.");
        }


        public bool Valid(byte[] installID, ProductKey productKey, ActivationRequest request, DateTime testDate)
        {
            if (IsEmpty())
            {
                return false;
            }

            string debugMesg = string.Format(
                Language.vt("Testing productKey={0} request={1} testDate={2}"),
                productKey.ToString(),  request.ToString(), testDate);
            AppUtils.LogDebug(debugMesg);

            MD5 _md5 = MD5.Create();
            // Builds the hash input from the product code block, sequence number, install ID block
            // and request sequence. Each char is then cut to one byte before hashing.
            string baseMsg = CopyProtection.BlockToString(productKey.ProductCode, 8)
                             + productKey.SequenceNum.ToString()
                             + CopyProtection.BlockToString(installID, 16)
                             + request.RequestSeq.ToString();
            byte[] data = new byte[baseMsg.Length];
            for (int i = 0; i < baseMsg.Length; i++)
            {
                data[i] = (byte)baseMsg[i];
            }

            var hash = _md5.ComputeHash(data);

            ActivationKey sc = new ActivationKey(this);
            CopyProtection.ux(ref sc);

            // All 16 MD5 bytes must match the response, and the check byte must then be zero.
            for (int i = 0; i < 16; i++)
            {
                if (hash[i] != sc.Response[i])
                {
                    return false;
                }
            }
            if (sc.zerobyte != 0)
            {
                return false;
            }

            // Counts whole days since BaseDate. For code 2 with DataVal 500, a test date 501 days
            // after BaseDate fails.
            int days = testDate.Subtract(CopyProtection.BaseDate).Days;

            switch (sc.LicenceCode)
            {
                case 1:
                    break;
                case 2:
                    if (days > sc.DataVal)
                    {
                        return false;
                    }
                    break;
                case 3:
                    // Reads FirstActivation from this instance, not from the transformed copy sc.
                    if (FirstActivation > 0 && days > sc.DataVal + FirstActivation)
                    {
                        return false;
                    }
                    
                    if (FirstActivation==0  && days > sc.DataVal + request.RequestSeq) {
                        return (false);
                    }
                    break;

                case 4:

                    AppUtils.LogDebug(string.Format(Language.vt("CopyProtect: request={0} days={1} "), request.RequestSeq, days));

                    if (days > sc.DataVal+ request.RequestSeq)
                    {
                        return false;
                    }
                    break;
            }
            // Licence codes outside 1–4 fall through here and pass once the hash and check byte
            // match.
            return (true);

        }

        public string DebugMsg()
        {
            ActivationKey sc = new ActivationKey(this);
            CopyProtection.ux(ref sc);
            // Shows the check byte, code and day value after the transformation, for logging.
            return string.Format(Language.vt("zb={0} code={1} data={2}"), sc.zerobyte, sc.LicenceCode,
                                 sc.DataVal);
        }




    }

}
