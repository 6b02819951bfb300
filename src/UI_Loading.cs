/*
 * Base for the loading views. SetTable picks a Loading_Table row for a loading type, using either
 * the tutorial's fixed intro row or a random row. It then fills the tip text and image name that
 * each subclass's Setup displays.
 */
using DataTable;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public abstract class UI_Loading : MonoBehaviour
{
	protected bool _isIntro = false;
	protected DataForm.Loading_Table _data = null;

	public abstract void Setup();

	protected string _tiptext = "Default Tip";
	protected string _resName = string.Empty;

	public void SetTable(eLoadingType type, bool isIntro)
	{
		// The BG type returns at once, so _data stays null, _tiptext stays "Default Tip" and
		// _isIntro keeps its earlier value.
		if (type == eLoadingType.BG) return;
		_isIntro = isIntro;
		SetData(type);
		LoadingLog(type);
		SetViewInfo();
	}

	private void SetData(eLoadingType type)
	{
		if (_isIntro)
		{
			_data = GameData.GetTable<Loading_Table>().GetRow(type, SingletonMono<TutorialManager>.Instance._introLoadingIdx);
		}
		else
		{
			_data = GameData.GetTable<Loading_Table>().GetRandomRow(type);
		}
		if (_data == null) return;
	}

	private void SetViewInfo()
	{
		if (_isIntro)
		{
			_tiptext = DataString._BaseString.GetString(eStringTableName.String_Loding_GameTip, SingletonMono<TutorialManager>.Instance._introLoadingTip);
			_resName = _data.Loding_Image_Resource;
		}
		else
		{
			_tiptext = GameData.GetTable<Loading_Table>().GetRandomRowText(_data);
			_resName = _data.Loding_Image_Resource;
		}
	}

	public bool IsPlayer(eUnitName unitName)
	{
		// True for values 1 through 36, so 0 and 37 both give false.
		return 0 < unitName && (int)unitName < 37;
	}

	public void LoadingLog(eLoadingType type)
	{
	}
}
