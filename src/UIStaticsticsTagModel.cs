/*
 * Tag-match model that adds one nickname label per team.
 */
using UnityEngine;

public class UIStaticsticsTagModel : UIStaticsticsBaseModel
{
    public UILabel _blueNickName;
    public UILabel _redNickName;
}
