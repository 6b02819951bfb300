/*
 * A popup whose exit handler runs the base model's WorkBeforeExit.
 */
using UnityEngine;

public class UIPopRoleElementInfo : UIBaseModel
{
    public void OnClickExit()
    {
        WorkBeforeExit();
    }
}
