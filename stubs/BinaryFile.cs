// Stand-in for the outside BinaryFile library that b4p.cs calls: reads and writes bytes on the stream it is given.
using System.IO;

namespace BinaryFile
{
    public class BinaryFile
    {
        Stream stream;

        // No member here reads the flag; b4p.cs passes it.
        public BinaryFile(Stream stream, bool flag)
        {
            this.stream = stream;
        }

        public int ReadBytes(byte[] buffer, int count)
        {
            return stream.Read(buffer, 0, count);
        }

        public void WriteBytes(byte[] buffer, int index, int count)
        {
            stream.Write(buffer, index, count);
        }
    }
}
