/*
 * One row of the guild ranking grid. It casts the untyped grid item to GuildArenaGuildRankTop and
 * shows its rank medal, level, name, GSP and emblem. The item is kept so that a click can open the
 * guild info popup for that guild.
 */
using System.Collections.Generic;
using UnityEngine;
using static GuildHelper;

namespace UIDataModel
{
    public class GuildSurvivalRankingGuildList : UIGridBaseItem
    {
        #region unity_components
        public List<GameObject> _rankIcon;
        public UILabel _rank;
        public UILabel _lv;
        public UILabel _name;
        public UILabel _gsp;

        public GuildEmblem _guildmark;
        #endregion

        #region parameter
        PacketModel.GuildArenaGuildRankTop _data = null;
        #endregion


        public override long SetBaseGridData(object data)
        {
            // The grid passes untyped items, and this cast expects GuildArenaGuildRankTop.
            return SetData(data as PacketModel.GuildArenaGuildRankTop);
        }

        public long SetData(PacketModel.GuildArenaGuildRankTop data)
        {
            _data = data;

            // Ranks 1 to 3 each have their own icon, and every other value, including 0 or a
            // negative rank, maps to 4. Rank 2 shows _rankIcon[1], and rank 15 shows _rankIcon[3].
            var rankTypeIdx = data.rank <= 0 || data.rank >= 4 ? 4 : data.rank;
            
            _rankIcon.ForEach(obj => { obj.SetActive(false); });
            _rankIcon[rankTypeIdx - 1].SetActive(true);

            BLUtils.SetLabelText(_rank, data.rank.ToString());
            BLUtils.SetLabelText(_lv, BLUtils.GetLevelString(data.level));
            BLUtils.SetLabelText(_name, data.name);
            BLUtils.SetLabelText(_gsp, BLUtils.SetCommaString(data.gsp));

            _guildmark.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);

            return 0;
        }

        #region userAction
        public void OnClickGuildInfo()
        {
            // Creates the guild info popup on popup layer 2 and passes it this row's stored data.
            GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.Guild._uI_Pop_Guild_Info);
            GuildInfoPopup popup = go.GetComponent<GuildInfoPopup>();
            popup.Setup(_data);
        }
        #endregion
    }
}
