/*
 * Team-match model that adds the per-team kill, death and win panels.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIStaticsticsTeamModel : UIStaticsticsBaseModel
{
    public List<UIStaticsticsTeamInfoModel> _teamInfoList;
}
