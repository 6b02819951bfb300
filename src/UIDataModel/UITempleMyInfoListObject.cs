/*
 * A grid row showing the member's own state for one temple buff: its icon, its level, and the
 * effect text for that level. The buff value comes from the member's buff record and the
 * PassiveSkill table, and the scene's GuildTemple words it.
 */
using UnityEngine;
using Model;

namespace UIDataModel
{
	public class UITempleMyInfoListObject : UIGridBaseItem
	{
		public UISprite _buffImg;
		public UILabel _buffLvNow;
		public UILabel _buffName;

		public GameObject _buffInfo;

		int _skillIndex;

		GuildTemple _popGuildTemple;
		Guild_Buff _guildBuffTable;

		#region UIMethod
		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);

			return SetData(data as Guild_Buff);
		}
		#endregion

		#region SetMethod
		long SetData(Guild_Buff data)
		{
			_guildBuffTable = data;
			_skillIndex = _guildBuffTable.Hero_P_Skill_Base_Idx;
			_popGuildTemple = FindObjectOfType<GuildTemple>();

			SetUI();

			return _skillIndex;
		}

		void SetUI()
		{
			DataForm.PassiveSkill skill = GameData.GetTable<DataTable.PassiveSkill>().GetData(_skillIndex);
			PacketModel.MemberGuildBuff myInfo = QueryData._Guild._MemberGuildBuffList.Find(o => o.buff_skill_idx == _skillIndex);

			int level = myInfo != null ? myInfo.buff_level : 0;
			// Level 0 shows 0. Level 1 gives the base value, and each further level adds the
			// per-level amount, e.g. base 5, step 2, level 3 → 9.
			float val = level <= 0
				? 0
				: skill.P_Skill_Val_1 + skill.P_Skill_LevelUp_Base_1 * (level - 1);

			BLUtils.SetHeroSkillIconFromAssetBundle(_buffImg, _guildBuffTable.GBuff_Resource);
			BLUtils.SetLabelText(_buffName, _popGuildTemple.GetBuffName(val, _skillIndex));
			BLUtils.SetLabelText(_buffLvNow, BLUtils.GetLevelString(level));
		}
		#endregion
	}
}
