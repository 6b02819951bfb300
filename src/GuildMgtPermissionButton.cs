using System.Collections.Generic;
using DataTable;
using UnityEngine;

/// <summary>
/// Shows or hides two groups of objects depending on whether a member grade has this button's
/// permission. The active and inactive groups are always set to opposite states, and null lists are
/// skipped.
/// </summary>
public class GuildMgtPermissionButton : MonoBehaviour
{
    public eGuildPermissionType _permissionType;
    public List<GameObject> _active;
    public List<GameObject> _disActive;

    public void Setup(eGuildMemberGrade grade)
    {
        // AllAllow shows the active objects alone whatever the grade.
        if(_permissionType == eGuildPermissionType.AllAllow)
        {
            SetList(_active, true);
            SetList(_disActive, false);
            return;
        }
        // The grade is checked against the Guild_Member_Position table for this permission type.
        var isActive = GameData.GetTable<Guild_Member_Position>().HavePermission(_permissionType, grade);
        SetList(_active, isActive);
        SetList(_disActive, !isActive);
    }

    void SetList(List<GameObject> list, bool active)
    {
        if (list != null)
            list.ForEach(o => o.SetActive(active));
    }
}
