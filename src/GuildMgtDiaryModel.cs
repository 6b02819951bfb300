/*
 * Grid row for one guild diary entry, built from a GuildDiaryList record. The localized template
 * for the entry's record_type is filled from the record's values. Two record types are first
 * resolved through other tables: a bonus purchase turns value_2 into an item name, and a boss
 * clear turns value_2 into a weekday and difficulty.
 */
using DataTable;
using Model;
using System;
using UnityEngine;

public class GuildMgtDiaryModel : UIDataModel.UIGridBaseItem
{
	public UILabel _time;
	public UILabel _infoText;

	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildDiaryList);
	}

	/// <summary>
	/// Placeholder arrays alternate tag and replacement. value_1 feeds both "&lt;&gt;value&lt;&gt;"
	/// and "&lt;&gt;value1&lt;&gt;", so templates using either tag show the same text.
	/// </summary>
	public long SetData(PacketModel.GuildDiaryList info)
	{
		this._time.text = info.record_time;
		string uiStringKey = GameData.GetTable<DataTable.Guild_Diary>().GetUIStringKey(info.record_type);
		string value2Text = info.value_2;
		string logText = string.Empty;
		eDiaryType diaryType = (eDiaryType)info.record_type;
		if (diaryType != eDiaryType.guild_Bonus_Buy)
		{
			if (diaryType != eDiaryType.guild_Boss_Clear)
			{
				logText = DataString.GetUIString(uiStringKey, new string[]
				{
					"<>value<>",
					info.value_1,
					"<>value1<>",
					info.value_1,
					"<>value2<>",
					value2Text,
					"<>value3<>",
					info.value_3
				});
			}
			else
			{
				// For boss clears value_2 must hold an integer battle index, since Convert.ToInt32
				// throws on non-numeric text.
				Model.Guild_Boss_Table bossByBattleIdx = GameData.GetTable<DataTable.Guild_Boss_Table>().GetBossByBattleIdx(Convert.ToInt32(info.value_2));
				string difficultyName = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, bossByBattleIdx.Guild_Boss_Difficulty);
				string weekString = BLUtils.GetWeekString((eWeek)bossByBattleIdx.Day_Idx, true);
				logText = DataString.GetUIString(uiStringKey, new string[]
				{
					"<>value1<>",
					info.value_1,
					"<>value2<>",
					weekString,
					"<>value3<>",
					difficultyName
				});
			}
		}
		else
		{
			// For bonus purchases value_2 is an item id, and its localized name replaces value_2
			// in the template.
			Model.Guild_Bouns_Payment_Item guild_Bouns_Payment_Item = GameData.GetTable<DataTable.Guild_Bouns_Payment_Item>().Get(Convert.ToInt32(info.value_2));
			value2Text = DataString.GetUIString(guild_Bouns_Payment_Item.StringKey);
			logText = DataString.GetUIString(uiStringKey, new string[]
			{
				"<>value<>",
				info.value_1,
				"<>value1<>",
				info.value_1,
				"<>value2<>",
				value2Text,
				"<>value3<>",
				info.value_3
			});
		}
		this._infoText.text = logText;
		// A fresh index is drawn on every call, so rebinding a row gives it a new key.
		this._uniqueKey = BLUtils.GetUniqueIndex();
		return this._uniqueKey;
	}
}
