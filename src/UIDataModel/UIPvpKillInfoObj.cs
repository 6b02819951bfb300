/*
 * Fills one kill-feed notice with the killer and victim face icons, their nicknames shown under
 * team-color variants, an optional kill-event badge, and the callback handed to the animator event
 * controller. The first Set colors both sides by their team and shows the KillObj entry for the
 * killer's team. The second Set shows a kill-event badge and uses the None team slot for both
 * sides. In both, the color step must run before SetUnitInfo, because it picks the nickname label
 * index that SetUnitInfo writes into.
 */
using DataForm;
using DataTable;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;
using System;
namespace UIDataModel
{
    public class UIPvpKillInfoObj : MonoBehaviour
    {
        public UISprite killerFace;
        public UISprite victimFace;
        public AnimatorEventControllor aniEvtControllor;
        public GameObject[] killType;
        public UILabel consecutiveKillCount;

        public UILabel[] KillerNickName;
        public UISprite[] KillierTeamColor;
        public UILabel[] VictimNickName;
        public UISprite[] VictimTeamColor;

        public GameObject[] KillObj;

        public GameObject mineExpGainNoti;

        /// <summary>
        /// Index of the killer's visible team slot. SetKillerColor sets it, SetUnitInfo reads it to
        /// pick the nickname label, and the first Set also uses it to index KillObj.
        /// </summary>
        private int _activeKillerIndex;
        private int _activeVictimIndex;

        /// <summary>
        /// Max bounds the E_KillEvent value that SetKillEventType accepts as an index into
        /// killType.
        /// </summary>
        public enum KillType
        {
            Normal = 0,
            First,
            Consecutive,
            Block,
            Revenge,
            Max,
        }
        public void Set(Unit owner, Unit target, System.Action onDestory)
        {
            // Every KillObj variant is hidden first, so only the one matching the killer's team is
            // left active.
            foreach (var obj in KillObj)
            {
                obj.SetActive(false);
            }

            SetKillerColor(owner._UnitTeamColor);
            // Relies on SetKillerColor having just stored the killer's team in _activeKillerIndex,
            // so KillObj needs an entry for each team value used.
            KillObj[_activeKillerIndex].SetActive(true);
            SetVictimColor(target._UnitTeamColor);

            SetUnitInfo(owner, target);

            BLUtils.SetGameObjectActive(mineExpGainNoti, false);
            aniEvtControllor._OnCallback = onDestory;
        }

        public void Set(Unit owner, Unit target, System.Action onDestory, E_KillEvent.Enum type, int consecutiveKill)
        {
            BLUtils.SetGameObjectActive(mineExpGainNoti, false);

            SetKillEventType(type, consecutiveKill);
            // Both sides use the slot at the integer value of E_Team.Enum.None, so both names
            // appear under that neutral variant.
            SetKillerColor(E_Team.Enum.None);
            SetVictimColor(E_Team.Enum.None);

            SetUnitInfo(owner, target);
            aniEvtControllor._OnCallback = onDestory;
        }
        
        public void ShowExpInfo()
        {
            BLUtils.SetGameObjectActive(mineExpGainNoti, true);
        }

        private void SetKillEventType(E_KillEvent.Enum type, int consecutiveKill = 0)
        {
            // Any event value at or past KillType.Max falls back to none, which keeps the index
            // within the badge range.
            if ((int)type >= (int)KillType.Max)
                type = E_KillEvent.Enum.none;

            killType[(int)type].SetActive(true);
            // Only the consecutive-kill badge gets a count. For other types the label keeps
            // whatever text it had.
            if (type == E_KillEvent.Enum.ContinuousKill)
                consecutiveKillCount.text = consecutiveKill.ToString();
        }

        private void SetKillerColor(E_Team.Enum teamColor)
        {
            // The loop clears three slots, so both arrays need at least three entries, and the
            // team value cast to int must fall in 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                KillerNickName[i].gameObject.SetActive(false);
                KillierTeamColor[i].gameObject.SetActive(false);
            }

            // The enum value is used directly as the array index.
            _activeKillerIndex = (int)teamColor;

            KillerNickName[_activeKillerIndex].gameObject.SetActive(true);
            KillierTeamColor[_activeKillerIndex].gameObject.SetActive(true);
        }

        private void SetVictimColor(E_Team.Enum teamColor)
        {
            for (int i = 0; i < 3; i++)
            {
                VictimNickName[i].gameObject.SetActive(false);
                VictimTeamColor[i].gameObject.SetActive(false);
            }

            _activeVictimIndex = (int)teamColor;

            VictimNickName[_activeVictimIndex].gameObject.SetActive(true);
            VictimTeamColor[_activeVictimIndex].gameObject.SetActive(true);
        }

        private void SetUnitInfo(Unit owner, Unit target)
        {
            // Face icon resource names come from the Stats table row keyed by each unit's
            // _UnitName.
            BaseStats killerStat = GameData.GetTable<Stats>().GetData(owner._UnitName);
            BaseStats victimStat = GameData.GetTable<Stats>().GetData(target._UnitName);

            SetFaceIcon(killerFace, killerStat.Hero_FaceIcon_Res);
            SetFaceIcon(victimFace, victimStat.Hero_FaceIcon_Res);

            // Names go into the slots chosen by the preceding color calls. Running this before
            // them would write into the index left by the previous notice.
            KillerNickName[_activeKillerIndex].text = owner._UnitNickName;
            VictimNickName[_activeVictimIndex].text = target._UnitNickName;
        }

        private void SetFaceIcon(UISprite sprite, string resName)
        {
            // An unassigned face sprite is skipped instead of being passed to SetBattleHeroIcon.
            if (sprite == null)
                return;

            BLUtils.SetBattleHeroIcon(sprite, resName);
        }
    }
}
