/*
 * Gives StreamReader and FileStream the common IStream type, so either kind of open file can be
 * closed through one interface.
 */
using System.IO;
using System.Text;

namespace Dbasic
{
	public interface IStream
	{
		void Close();
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding)
		{
		}
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
		{
		}
	}

	public class CCompareNumbers
	{
	}

	public class Other
	{
		public Other(b4p b4p)
		{
		}
	}
}
