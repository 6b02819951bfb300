/*
 * Channel that posts arbitrary data objects and reports the current tick and a ping value as
 * unsigned 32-bit numbers.
 */
namespace PVP
{
	public interface ICommunicator
	{
		void Post(System.Object data);
		System.UInt32 CurrentTick();
		System.UInt32 Ping();
	}
}
