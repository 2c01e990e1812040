/*
 * Declares main-order dealer 0, which registers no sub-dealers; base receives 0 and 10.
 */
using PelneVia;

/// <summary>
/// 基础大操作
/// </summary>
public class WCGLSMainDealer_000_BasicOp : ALBasicProtocolMainOrderDealer
{
	public WCGLSMainDealer_000_BasicOp()
	:base(0, 10)
	{
	}
	
}
