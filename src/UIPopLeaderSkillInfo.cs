/*
 * A popup whose exit handler runs the base model's WorkBeforeExit.
 */
using UnityEngine;

public class UIPopLeaderSkillInfo : UIBaseModel
{
    public void OnClickExit()
    {
        WorkBeforeExit();
    }
}
