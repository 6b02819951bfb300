/*
 * Tutorial step that only runs the shared base setup and leaves the dialog and manager flags as
 * they were.
 */
using DataForm;

public class Tutorial_Full : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
	}
}
