/*
 * Controls a frame: activate, bury, minimize or close it.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface IFrameManager
	{
		void ActivateFrame();
		void BuryFrame();
		void MinimizeFrame();
		void CloseFrame();
	}
}
