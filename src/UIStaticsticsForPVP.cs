/*
 * Entry point for the PVP result statistics popup. Setup shows the layout object for the given
 * mode type. It then creates the statistics handler for the result's pvpMode, which finds its
 * model in the scene and fills it. Exit, reached from the close button or the back key,
 * unregisters and destroys the popup.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStaticsticsForPVP : MonoBehaviour
{
    [Serializable]
    public struct ModeTypeOffset
    {
        public eBattleModeType _modeType;
        public GameObject _offset;
    }
    public List<ModeTypeOffset> _modeTypeOffsetList;

    private UIStaticsticsBase _staticsticsManager;

    public void Setup(eBattleModeType modeType, PVP.ResultData resultData)
    {
        CreateUI(modeType, resultData);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
    }

    private void CreateUI(eBattleModeType modeType, PVP.ResultData result)
    {
        // Every offset with a different _modeType is hidden, so only matching layouts are active
        // when the handler's FindObjectOfType runs; that call finds only active objects.
        _modeTypeOffsetList.ForEach(o => o._offset.SetActive(modeType == o._modeType));

        // Only these modes set _staticsticsManager, so pvpMode must be one of them for the Setup
        // call below.
        switch (result.pvpMode)
        {
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
                _staticsticsManager = new UIStaticsticsTeam();
                break;

            case eBattleModeType.Arena_TagMatch:
                _staticsticsManager = new UIStaticsticsTag();
                break;

            case eBattleModeType.Arena_DeathMatch:
                _staticsticsManager = new UIStaticsticsDeath();
                break;
        }

        _staticsticsManager.Setup(result);
    }

    public void OnClickClose()
    {
        Exit();
    }

    public void Exit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
        Destroy(gameObject);
    }
}
