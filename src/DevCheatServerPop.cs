/*
 * A developer popup that sends server cheat requests for team level, hero level, items and gold.
 * Input callbacks parse the typed text into fields. Each button registers a handler for its
 * broadcast event that shows a success dialogue, then sends the request with the stored values.
 * Start appends each hero's sequence, shown as an eUnitName, and its number to the info label.
 * Closing logs out, and the popup is destroyed only inside the logout callback.
 */
using System;
using UnityEngine;
using QueryForm;

public class DevCheatServerPop : UIBaseModel
{
    public UILabel labelInfo;

    void Start()
    {
        QueryData._HeroInfo._HeroInfoDataList.ForEach(obj =>
        {
            labelInfo.text += string.Format("{0}:{1}  ", (eUnitName)obj._heroInfo.hero_seq, obj._heroInfo.hero_no);
        });
    }

    int teamLv;
    public void OnTeamLvUpSubmitLv(string text)
    {
        // Empty input keeps the previous value, while non-numeric text makes Convert.ToInt32 throw
        // a FormatException.
        if (!string.IsNullOrEmpty(text))
        {
            teamLv = Convert.ToInt32(text);
        }
    }

    public void BtnTeamLvUp()
    {
        // The success dialogue is tied to the named broadcast event, so it appears when that event
        // arrives rather than when the request is sent.
        Network.ServerControl._RealServer.RegisterBrocastData("OnDevCheatUserLevelUpdate", (result) =>
        {
            BLUtils.CreateDialoguePopInstance("치트 성공 ~~룰루랄라~~");
        });

        Network.ServerControl._RealServer.DevCheat_UserLevelUpdate(teamLv);
    }


    int heroLv;
    long heroIndex;
    public void OnHeroLvUpSubmitLv(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            heroLv = Convert.ToInt32(text);
        }
    }
    public void OnHeroLvUpSubmitIndex(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            // The hero index is parsed as a 64-bit value, unlike the other inputs.
            heroIndex = Convert.ToInt64(text);
        }
    }

    public void BtnHeroLvup()
    {
        // Zero, which is also the default before any input, is refused with a dialogue and no
        // request is sent; the team-level button has no such check.
        if (heroIndex == 0 || heroLv == 0)
        {
            BLUtils.CreateDialoguePopInstance("0 값은 사용되지 않습니다. 다른값을 넣으세요.");
            return;
        }

        Network.ServerControl._RealServer.RegisterBrocastData("OnDevCheatHeroLevelUpdate", (result) =>
        {
            BLUtils.CreateDialoguePopInstance("치트 성공 ~~룰루랄라~~");
        });

        Network.ServerControl._RealServer.DevCheat_HeroLevelUpdate(heroIndex, heroLv);
    }

    int itemIdx;
    int itemCount;
    public void OnItemSubmitIndex(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            itemIdx = Convert.ToInt32(text);
        }
    }

    public void OnItemSubmitCount(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            itemCount = Convert.ToInt32(text);
        }
    }

    public void BtnItemUpGrade()
    {
        if (itemIdx == 0 || itemCount == 0)
        {
            BLUtils.CreateDialoguePopInstance("0 값은 사용되지 않습니다. 다른값을 넣으세요.");
            return;
        }

        Network.ServerControl._RealServer.RegisterBrocastData("OnDevCheatItemUpGrade", (result) =>
        {
            BLUtils.CreateDialoguePopInstance("치트 성공 ~~룰루랄라~~");
        });

        Network.ServerControl._RealServer.DevCheat_ItemUpdate(itemIdx, itemCount);
    }

    int GoldCount;
    public void OnUserGoldSubmitCount(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            GoldCount = Convert.ToInt32(text);
        }
    }

    public void BtnUserGoldAdd()
    {
        if (GoldCount == 0)
        {
            BLUtils.CreateDialoguePopInstance("0 값은 사용되지 않습니다. 다른값을 넣으세요.");
            return;
        }

        Network.ServerControl._RealServer.RegisterBrocastData("OnDevCheatUserGoldAdd", (result) =>
        {
            BLUtils.CreateDialoguePopInstance("치트 성공 ~~룰루랄라~~");
        });

        Network.ServerControl._RealServer.DevCheat_UserGoldAdd(GoldCount);
    }

    public void BtnClose()
    {
        Network.ServerControl._RealServer.Logout((logout) =>
        {
            GameObject.Destroy(gameObject);
        });
    }

    
}
