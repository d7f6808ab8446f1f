namespace OMathCompXML
{
    /// <summary>
    /// Standard CRC-32 (IEEE 802.3, as in zip) of a byte array, computed by System.IO.Hashing.
    /// </summary>
    public static class CRC32
    {
        public static uint GetCRC32(byte[] data)
        {
            return System.IO.Hashing.Crc32.HashToUInt32(data);
        }
    }
}
