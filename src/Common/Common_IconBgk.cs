/*
 * Holds a long and an int and converts them to and from the protocol buffer, always writing and
 * reading the long first and then the int. A full package puts two zero bytes in front of these
 * fields, matching the main and sub order values, while a plain package holds the fields alone.
 * Reads must consume the fields in the same order that PutUnzipBuf writes them.
 */
namespace Common
{
	public class Common_IconBgk : PelneVia._IALProtocolStructure{
		private long iconBgk;
		private int leftTimeS;
		public Common_IconBgk()
		{
			iconBgk = 0L;
			leftTimeS = 0;
		}
		public byte getMainOrder()
		{
			return (byte)(0);
		}
		public byte getSubOrder()
		{
			return (byte)(0);
		}
		public long getIconBgk()
		{
			return iconBgk;
		}
		public void setIconBgk(long _iconBgk)
		{
			this.iconBgk = _iconBgk;
		}
		public int getLeftTimeS()
		{
			return leftTimeS;
		}
		public void setLeftTimeS(int _leftTimeS)
		{
			this.leftTimeS = _leftTimeS;
		}
		public int GetBufSize()
		{
			// 12 bytes: a long takes 8 and an int takes 4.
			int size= 12;
			return size;
		}
		public int GetFullPackBufSize()
		{
			// The two header bytes plus the 12 field bytes give 14.
			int size= 14;
			return size;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{   
			iconBgk = _buf.getLong();
			leftTimeS = _buf.getInt();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{   
			_buf.putLong(iconBgk);
			_buf.putInt(leftTimeS);
		}
		public byte[] makeFullPackage()
		{   
			int bufSize =GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf=PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put((byte)(0));
			buf.put((byte)(0));
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{   
            // A null buffer makes this call write nothing.
            if (_recBuf == null)
            {   
                return;
            }
			_recBuf.put((byte)(0));
			_recBuf.put((byte)(0));
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{   
			int bufSize =GetBufSize();
			PelneVia.ALProtocolBuf buf=PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{   
			// Wraps the given array and decodes the long and then the int.
			PelneVia.ALProtocolBuf buf=new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{   
			ReadUnzipBuf(_buf);
		}
	}
}
