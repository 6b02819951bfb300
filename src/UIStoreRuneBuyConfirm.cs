/*
 * Confirmation popup for buying a rune in bulk. Setup fills in the crest details and works out how
 * many the hero can afford from hr_point and the unit price. It also registers Exit with the
 * Android back-key manager, and Exit unregisters it and destroys the object, so every close path
 * ends there. The plus, minus and max buttons change _curCount and redraw the cost and count. Buy
 * passes the count to the callback from Setup and then closes.
 */
using UnityEngine;

public class UIStoreRuneBuyConfirm : MonoBehaviour
{
    public UISprite _buyTypeImg;
    public UILabel _buyCost;
    public UILabel _crestName;
    public UILabel _crestDesc;
    public UILabel _haveCount;
    public UIDataModel.UIItemObject _crestInfo;    
    public UILabel _buyCount;
    /// <summary>
    /// Starts at 1 for each new popup instance, and Setup does not reset it.
    /// </summary>
    private int _curCount = 1;
    /// <summary>
    /// A value of 0 means the hero cannot afford a single unit.
    /// </summary>
    private int _maxCount = 0;
    private ShopRuneInfo _info;
    private System.Action<int> _buyCallBack;

    public void Exit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
        Destroy(this.gameObject);
    }

    public void Setup(ShopRuneInfo info, System.Action<int> buyCallBack)
    {
        _info = info;
        _buyCallBack = buyCallBack;
        var cr = info._table;
        var crStr = cr._Item_Explain.Replace(GameData.GetTable<DataTable.CrestBase>().GetPropertyTag(), cr._table.Crest_Dec_Value.ToString());
        _crestInfo.SetCommonStyle(cr._table.Crest_Idx, 0, eBattleModeType.Non);
        BLUtils.SetLabelText(_crestName, cr._Item_Name);        
        BLUtils.SetLabelText(_crestDesc, crStr);
        
        _maxCount = CalMaxCount();
        SetHaveCount();
        SetCost();
        SetCountLabel();
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
    }

    int CalMaxCount()
    {
        // Uses integer division. For example, 250 points at price 100 gives 2, and 50 points gives
        // 0 through the guard.
        if (QueryData._HeroInfo._MemberInfo.hr_point >= _info._shopInfo.Sell_Value)
        {
            return (QueryData._HeroInfo._MemberInfo.hr_point / _info._shopInfo.Sell_Value);
        }
        return 0;
    }

    void SetHaveCount()
    {
        BLUtils.SetLabelText(_haveCount, DataString.GetUIString("Crest_Have_Count", "<>Value<>", BLUtils.SetCommaString(_info._table._HaveCount+_info._runePageEquipCount)));
    }

    void SetCost()
    {
        // The total cost is the unit price times the count. For example, 100 × 3 shows 300, and
        // SetCostColor colors it against the hero's current points.
        BLUtils.SetLabelText(_buyCost, BLUtils.SetCommaString(_info._shopInfo.Sell_Value * _curCount));
        BLUtils.SetCostColor(_buyCost, QueryData._HeroInfo._MemberInfo.hr_point, _info._shopInfo.Sell_Value * _curCount);
    }

    void SetCountLabel()
    {
        BLUtils.SetLabelText(_buyCount, BLUtils.SetCommaString(_curCount));
    }

    public void OnClickPlus()
    {
        _curCount++;
        // The cap applies only when _maxCount is positive. With 0 the count keeps rising, and
        // OnClickBuy still refuses to buy.
        if(_maxCount>0 && _curCount>=_maxCount)
        {
            _curCount = _maxCount;
        }

        SetCost();
        SetCountLabel();
    }

    public void OnClickMinus()
    {
        _curCount--;
        // The count never drops below 1.
        if (_curCount <= 1)
        {
            _curCount = 1;
        }

        SetCost();
        SetCountLabel();
    }

    public void OnClickMax()
    {
        // Jumps to the affordable maximum, which is 0 when not even one unit is affordable.
        _curCount = _maxCount;
        SetCost();
        SetCountLabel();
    }

    public void OnClickBuy()
    {
        // Shows a not-enough-coins notice and keeps the popup open.
        if (_maxCount < 1)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Crest_Sell_PopUp_HCoin_Empyt_Info"));
            return;
        }

        if (_buyCallBack != null)
        {
            _buyCallBack(_curCount);
        }
        // The popup closes after the callback returns.
        OnClickCancel();
    }

    public void OnClickCancel()
    {
        Exit();
    }
}
