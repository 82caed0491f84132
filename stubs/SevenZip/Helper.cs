// Stand-in for the LZMA SDK's SevenZip.Helper: LZMA-compresses a stream in the SDK's .lzma layout
// (5 property bytes, the uncompressed length as 8 little-endian bytes, then the LZMA data) and
// reads it back. The LZMA coding itself is done by SharpCompress.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    public static class Helper
    {
        public static void Compress(Stream inStream, Stream outStream)
        {
            long length = inStream.Length - inStream.Position;
            using (MemoryStream packed = new MemoryStream())
            {
                byte[] properties;
                using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed))
                {
                    properties = lzma.Properties;
                    inStream.CopyTo(lzma);
                }
                outStream.Write(properties, 0, properties.Length);
                outStream.Write(BitConverter.GetBytes(length), 0, 8);
                byte[] data = packed.ToArray();
                outStream.Write(data, 0, data.Length);
            }
        }

        public static void Decompress(Stream inStream, Stream outStream)
        {
            byte[] properties = new byte[5];
            byte[] lengthBytes = new byte[8];
            inStream.ReadExactly(properties, 0, 5);
            inStream.ReadExactly(lengthBytes, 0, 8);
            long length = BitConverter.ToInt64(lengthBytes, 0);
            using (LzmaStream lzma = new LzmaStream(properties, inStream, inStream.Length - inStream.Position, length))
            {
                lzma.CopyTo(outStream);
            }
        }
    }
}
