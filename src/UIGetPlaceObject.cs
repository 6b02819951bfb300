/*
 * Fills a row for a stage where an item can be obtained: stage title, clear count, and the battle
 * mode's enum name as the place type. isOpen chooses between the closed overlay and the Go button
 * together with the clear count. The stage is kept in _StageInfo for later reading.
 */
using UnityEngine;
using DataForm;
using DataTable;
using PacketModel;
using StageInfo = DataForm.StageInfo;

public class UIGetPlaceObject : MonoBehaviour
{
    public UILabel _labelStageName;
    public UILabel _labelClearInfo;
    public UILabel _labelPlaceType;

    public GameObject _closeStage;
    public GameObject _btnGo;
    public StageInfo _StageInfo { get; set; }



    public void Setup(StageInfo stageInfo, int ClearCnt, int MaxClearCnt, bool isOpen)
    {
        SetStageInfo(stageInfo, ClearCnt, MaxClearCnt, isOpen);
    }

    private void SetStageInfo(StageInfo stageInfo, int ClearCnt, int MaxClearCnt, bool isOpen)
    {
        _StageInfo = stageInfo;

        _labelStageName.text = stageInfo.StageTitle;

        // For example, 2 clears of 3 give "(2/3)".
        _labelClearInfo.text = string.Format("({0}/{1})", ClearCnt, MaxClearCnt);
        _closeStage.SetActive(!isOpen);
        _btnGo.SetActive(isOpen);
        _labelClearInfo.gameObject.SetActive(isOpen);

        // Enum ToString gives the member name, for example Story_Normal.
        _labelPlaceType.text = stageInfo.Battle_Mode_Type_Idx.ToString();
    }
}
