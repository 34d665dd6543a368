namespace Calnoza.Utils
{
  // The standard CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320), as zip and the update server use.
  public static class Crc32
  {
    private static readonly uint[] _Table = MakeTable();

    private static uint[] MakeTable()
    {
      uint[] table = new uint[256];
      for (uint n = 0; n < 256; n++)
      {
        uint c = n;
        for (int k = 0; k < 8; k++)
        {
          c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        table[n] = c;
      }
      return table;
    }

    public static uint Compute(byte[] data)
    {
      uint crc = 0xFFFFFFFF;
      foreach (byte b in data)
      {
        crc = _Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
      }
      return crc ^ 0xFFFFFFFF;
    }
  }
}
