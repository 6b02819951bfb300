/*
 * Contract for anything applied to a skeleton from a previous time to a current time, with an
 * event list and an alpha.
 */
namespace Spine
{
	public interface Timeline
	{
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
