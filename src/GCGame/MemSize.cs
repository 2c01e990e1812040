namespace GCGame
{
	/// <summary>
	/// Byte sizes of the fixed-size values in a protocol buffer, as ALProtocolBuf writes them.
	/// </summary>
	public static class MemSize
	{
		//short 占用字节数
		public const int SHORT = 2;
		//int 占用字节数
		public const int INT = 4;
		//long 占用字节数
		public const int LONG = 8;
	}
}
