using UnityEngine;

public class UIPopUnitInfo : MonoBehaviour
{
    public UILabel label_itemName;
    public UILabel label_itemExplain;
    public GameObject anchor_item;

    //아이템 툴팁 팝업 사이즈에 맞게 배경 바꾸기로 인해 추가.
    public UISprite _bgSprite;

    private GameObject _UnitObject = null;
    private UIDataModel.UIUnitObject _unitObj;

    public void CreateGameObject(eUnitType type)
    {
        _UnitObject = BLUtils.CreateGameObjectWithParent(anchor_item, GetResString(type));
        _unitObj = _UnitObject.GetComponent<UIDataModel.UIUnitObject>();
    }

    // 리소스 타입 구하기
    public string GetResString(eUnitType type)
    {
        // 영웅은 TTT 룰
        return (eUnitType.hero != type) ? ConstValues.ResName._resEnemy_unit_object : ConstValues.ResName._resHero_unit_object;
    }

    // 유닛 데이터 set
    public void SetData(UIDataModel.UIUnitData data)
    {
        _unitObj.SetMonsterData(data);

        // The name and description come from the base stats table, not from data.
        var table = Unit.GetTableBaseStatsData(data._name);
        label_itemName.text = table._UnitName;
        label_itemExplain.text = table._UnitExplain;
    }

    // 유닛 정보 팝업 Exit
    public void Exit()
    {
        Object.Destroy(gameObject);
    }

    // 해당 컴포넌트 프리팹 지우기
    public void Destroy()
    {
        if (!_UnitObject)
            return;

        Object.Destroy(_UnitObject);
        _UnitObject = null;
    }
}
