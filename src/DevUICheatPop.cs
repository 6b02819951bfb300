/*
 * Loads the saved cheat settings, then builds a grid of toggles, one per cheat type from
 * Hero_InfinityHpMp through AllMonsterPause, and keeps CheatManager in step as toggles change.
 * Exit saves the settings and destroys the popup.
 */
using UnityEngine;

public class DevUICheatPop : MonoBehaviour
{
    public GameObject cheat_toggle_base;
    public GameObject anchor_cheat_toggle_base;

    public float _attach_item_width = 150;
    public float _attach_item_height = 150;
    public int line_max = 7;


    void Start()
    {
        SetCheatePop();
    }

    public void SetCheatePop()
    {
        CheatManager.LoadUserSetting();

        int count = 0;

        // The bound AllMonsterPause+1 leaves Skill_NoCoinReset and stageTime_Ignore out of the
        // grid.
        for( eCheatType i = eCheatType.Hero_InfinityHpMp; i < eCheatType.AllMonsterPause+1; i++)
        {
            GameObject go = BLUtils.CopyGameObjectWithParent(cheat_toggle_base, anchor_cheat_toggle_base);            
            
            // Items fill rows of line_max from left to right, then step down; for example, with 7
            // per row and 150 units, count 9 lands at (300, -150).
            go.transform.localPosition = new Vector3((count % line_max) * _attach_item_width, -(count / line_max) * _attach_item_height, 0);

            UIToggle toggle = go.GetComponent<UIToggle>();

            // The initial value is set before the change handler is added.
            toggle.value = CheatManager.IsActive(i);



            DevCheateBaseItem dcbi = go.GetComponent<DevCheateBaseItem>();


            dcbi.nameLabel.text = i.ToString();

            dcbi._cheatType = i;

            toggle.onChange.Add(new EventDelegate(() =>
            {
                // The cheat type is read from the toggle's own component at the moment the toggle
                // changes.
                DevCheateBaseItem t_dcb = toggle.gameObject.GetComponent<DevCheateBaseItem>();


                if (toggle.value)
                {
                    
                    CheatManager.AddCheatType(t_dcb._cheatType);
                }
                else
                {
                    CheatManager.RemoveCheatType(t_dcb._cheatType);
                }

            }));

            count++;
        }
    }

    public void Exit()
    {
        CheatManager.SaveUserSetting();
        GameObject.Destroy(gameObject);
    }
}
