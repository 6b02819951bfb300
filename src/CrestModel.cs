/*
 * Displays one crest, either as an inventory cell with a count, a select box and a click callback,
 * or as a piece placed in a slot. Both setups go through SetBase, which shows the object, loads
 * the crest's table row and sets its sprites. The slot setup also resets position, collects child
 * tweens by group and disables the collider. Count changes go through SetHaveCount, which writes
 * the count to the hero info and the label. Slot animations play a tween group and run an effect
 * callback once every tween in it has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CrestModel : MonoBehaviour
{
    public UISprite _crestType;
    public UISprite _crest;
    public UISprite _crestGrade;
    public GameObject _selectBox;
    public GameObject _invenBackGround;
    public GameObject _insertEffect;
    public GameObject _resultEffect;
    public float _scaleInven;
    public float _scaleSlate;
    public UILabel _haveCount;
    public TweenScale _onClickScale;
    public GameObject _offset;

    private List<UITweener> _insertTweens = null;
    private List<UITweener> _removeTweens = null;

    private Action<CrestModel> _onClick = null;

    /// <summary>
    /// Tweens on this object and its children are grouped by tweenGroup: 10 for insertion, 20 for
    /// removal.
    /// </summary>
    private const int _insertGroupIdx = 10;
    private const int _removeGroupIdx = 20;
    
    /// <summary>
    /// Static, so one handler is shared by every crest; OnClick runs it after an item's own
    /// callback.
    /// </summary>
    public static Action _actOnclick = null;

    public DataForm.CrestBase _CrestBase { get; set; }

    public int _ItemCount { get; set; }

    /// <summary>
    /// SetBase must run before SetHaveCount, which reads _CrestBase to know which hero item to
    /// update.
    /// </summary>
    public void SetupInvenStyle(int index, int haveCount, Action<CrestModel> onClick)
    {
        SetScale(_scaleInven);
        SetBase(index);
        SetHaveCount(haveCount);
        RegistCallback(onClick);
        
        InsertEffectOff();
        ResultInsertEffectOff();

        BLUtils.SetGameObjectActive(_invenBackGround, true);
    }
    
    public void SetupArrangeMentSlateStyle(int index)
    {
        InitPosition();
        SetScale(_scaleSlate);
        SetBase(index);

        // SetBase has already shown the object, which matters because GetComponentsInChildren
        // skips inactive objects by default; a hidden crest would collect no tweens.
        SetupTweens(ref _insertTweens, _insertGroupIdx);
        SetupTweens(ref _removeTweens, _removeGroupIdx);

        BLUtils.SetGameObjectActive(_haveCount.gameObject, false);

        OffBoxCollider();
        InsertEffectOff();
        ResultInsertEffectOff();
        SetupSelectBox(false);

        BLUtils.SetGameObjectActive(_invenBackGround, false);
    }

    private void InitPosition()
    {
        _offset.transform.localPosition = Vector3.zero;
        transform.localPosition = Vector3.zero;
    }

    public void SetupCombineSlateStyle(int index)
    {
        SetupArrangeMentSlateStyle(index);
    }

    private void ResultInsertEffectOn()
    {
        BLUtils.SetGameObjectActive(_resultEffect, true);
    }


    private void ResultInsertEffectOff()
    {
        BLUtils.SetGameObjectActive(_resultEffect, false);
    }

    private void InsertEffectOn()
    {
        BLUtils.SetGameObjectActive(_insertEffect, true);
    }

    private void InsertEffectOff()
    {
        BLUtils.SetGameObjectActive(_insertEffect, false);
    }

    private void OffBoxCollider()
    {
        var collider = GetComponent<BoxCollider2D>();
        collider.enabled = false;
    }

    private void SetHaveCount(int haveCount)
    {
        _ItemCount = haveCount;
        QueryData._HeroInfo.UpdateItem(this._CrestBase._item_Idx, this._ItemCount);

        BLUtils.SetGameObjectActive(_haveCount.gameObject, true);
        BLUtils.SetLabelText(_haveCount, string.Format("{0}", BLUtils.SetCommaString(haveCount)));
    }

    private List<UITweener> GetTweens(int byGroup)
    {
        var tweens = GetComponentsInChildren<UITweener>();
        var tweenList = new List<UITweener>();

        for (int i = 0; i < tweens.Length; ++i)
        {
            if (tweens[i].tweenGroup == byGroup)
            {
                tweenList.Add(tweens[i]);
            }
        }
        return tweenList;
    }

    private void SetupTweens(ref List<UITweener> tweens, int group)
    {
        tweens = GetTweens(group);
    }

    public void IncreaseCount()
    {
        _ItemCount++;
        SetHaveCount(_ItemCount);
    }

    /// <summary>
    /// There is no lower limit here; CrestInven removes the item when the count reaches zero.
    /// </summary>
    public void DecreaseCount()
    {
        _ItemCount--;
        SetHaveCount(_ItemCount);
    }

    public void PlayResultInsertDirectorBySlate()
    {
        PlayDirectorBySlate(_insertTweens, ResultInsertEffectOn);
    }

    public void PlayInsertDirectorBySlate()
    {
        PlayDirectorBySlate(_insertTweens, InsertEffectOn);
    }

    public void PlayRemoveDirectorBySlate()
    {
        Hide();
    }

    private void PlayDirectorBySlate(List<UITweener> tweens, Action callback)
    {
        // All the finish handlers share this counter. Each handler clears the handlers of its own
        // tween so a later play does not stack on them. The callback runs when the last finish
        // brings the counter to the list size, for example after the third of three tweens. With
        // an empty list nothing finishes, so the callback does not run.
        int counter = 0;

        tweens.ForEach((obj) => {
            BLUtils.PlayTween(obj);
            obj.SetOnFinished(() => {
                counter++;
                obj.ClearOnFinished();

                if (counter >= tweens.Count)
                {
                    if (callback != null)
                        callback();
            }
            });
        });
    }

    public void Hide()
    {
        BLUtils.SetGameObjectActive(this.gameObject, false);
    }

    private void Show()
    {
        BLUtils.SetGameObjectActive(this.gameObject, true);
    }

    private void RegistCallback(Action<CrestModel> onClick)
    {
        _onClick = onClick;
    }

    private void SetBase(int index)
    {
        // Showing first lets a crest hidden by an earlier removal be reused; the alphas are reset
        // to fully opaque below.
        Show();

        _CrestBase = GameData.GetTable<DataTable.CrestBase>().GetData(index);

        DataForm.ItemHeader.SetItemSpr(_crest, _CrestBase._item_Type_Idx, _CrestBase._table.Crest_Pattern_Resource);
        DataForm.ItemHeader.SetItemSpr(_crestType, _CrestBase._item_Type_Idx, _CrestBase._table.Crest_Type_Resource);
        DataForm.ItemHeader.SetCrestGradeSpr(_crestGrade, _CrestBase._table.Crest_Grade_Idx);

        _crestType.alpha = 1.0f;
        _crest.alpha = 1.0f;
    }

    private void SetScale(float scale)
    {
        transform.localScale = new Vector3(scale, scale, 1);
    }
    
    public void SetupSelectBox(bool isSelected)
    {
        BLUtils.SetGameObjectActive(_selectBox, isSelected);
    }

    /// <summary>
    /// The scale tween plays on every click, but the shared _actOnclick runs only when this crest
    /// has its own callback.
    /// </summary>
    public void OnClick()
    {
        BLUtils.PlayTween(_onClickScale);
        if (_onClick != null)
        {
            _onClick(this);

            if(_actOnclick != null)
            {
                _actOnclick();
            }
        }
    }
}
