/*
 * Builds the arena PVP lobby. Setup creates one clickable entry per PVP info in the query data and
 * keeps each in _infoList. OnEnable plays the lobby music and refreshes those entries. A click on
 * an entry opens a lobby chosen by its battle mode.
 */
using UnityEngine;

namespace PVP
{
    public class UIPopPvpAreanMainLobby : UIPopPvpMain
    {
        void OnEnable()
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Lobby);

            // Only entries added by Setup are refreshed, so before Setup runs this loop does
            // nothing.
            foreach (UIDataModel.UIPvpObject pvp in _infoList)
            {
                pvp.UpdateEnableUI();
            }
        }

        protected override void SetSideButton()
        {
            //우측 위 버튼 비활성 처리
        }

        protected override void SetLobbyReward()
        {
        }

        public override void Setup()
        {
            foreach (PacketModel.PvpInfoList pvp in QueryData._Pvp._pvpInfoList)
            {
                GameObject UIPvpObject = BLUtils.CreateGameObjectWithParent(_lobbyObjectOffset, ConstValues.ResName._resPVPLobbyObject);
                UIDataModel.UIPvpObject uipvo = UIPvpObject.GetComponent<UIDataModel.UIPvpObject>();
                uipvo.Set(pvp);

                _infoList.Add(uipvo);

                UIEventListener.Get(UIPvpObject).onClick += onClick;
            }

            // Runs once, after every entry is parented, so the table lays them out together.
            _table.Reposition();

            SingletonMono<TutorialManager>.Instance.IsScreenMoving = false;
        }

        /// <summary>
        /// 아레나 - 입장 타입 누적으로 인한 분기 필요
        /// </summary>
        public override void onClick(GameObject go)
        {
            UIDataModel.UIPvpObject uipvo = go.GetComponent<UIDataModel.UIPvpObject>();

            if (CanEnter(uipvo))
            {
                // Expert opens the arena lobby and tag or death match opens the ranking lobby; any
                // other mode does nothing.
                if (uipvo._mode == eBattleModeType.Arena_Expert)
                    UIManager._Instance.CreatePVPArenaLobby(uipvo._Info, gameObject);
                else if (uipvo._mode == eBattleModeType.Arena_TagMatch
                       || uipvo._mode == eBattleModeType.Arena_DeathMatch)
                {
                    // The fourth argument is the plays left, for example a max of 5 with 2 counted
                    // gives 3.
                    UIManager._Instance.CreatePVPRankingLobby(gameObject, uipvo._mode, uipvo._Info.max_play_count, uipvo._Info.max_play_count - uipvo._Info.contents_count, uipvo._Info.Pvp_Type_Idx);
                }
            }
        }
    }
}
