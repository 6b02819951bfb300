/*
 * Shows a material slot during a level-up. Setup keeps the item as both its material and header
 * form, draws its icon with a lower-promotion frame, hides the used-amount label and starts the
 * owned-count tween. UpdateUseCount takes the new owned count and works out how many were
 * consumed. When that amount is positive, it plays the "play" animation and shows "-N". It always
 * tweens to the new count.
 */
using UnityEngine;
using DataForm;

namespace UIDataModel
{
    //아이템 정보에서 쓰일 UIitemObject
    public class UIItemLevelUp : MonoBehaviour
    {
        public UISprite spr_itemIcon;
        public UISprite _bgPromotion;
        public UISprite spr_promotion;
        public UITweenScore _tweenHaveCount;
        public UILabel _labelUseCount;
        public Animator _anim;

        public ItemEtcMaterial _itemEtc;
        public ItemHeader _itemHeader;
        int _haveCount;

        public void Setup(int haveItemCount, int useCount, ItemEtcMaterial ItemData)
        {
            _itemEtc = ItemData;
            // The same object is kept both as the material and as its ItemHeader, which supplies
            // the type and icon name.
            _itemHeader = ItemData;

            ItemHeader.SetItemSpr(spr_itemIcon, _itemHeader._item_Type_Idx, _itemHeader._item_Icon_Name, false);
            ItemHeader.SetupPromotionSpr(spr_promotion, _bgPromotion, ePromotion.Lower, false);

            DisActiveUseCounter();
            SetHaveCount(useCount, haveItemCount);
        }
        private void SetHaveCount(int useCount, int haveCount)
        {
            _haveCount = haveCount;
            _tweenHaveCount.StartCounter(_haveCount);
        }

        public void UpdateUseCount(int nowCount)
        {
            // For example, owning 10 with nowCount 7 gives useCount 3, leaves _haveCount at 7 and
            // shows "-3". A larger nowCount gives a negative useCount, which raises _haveCount to
            // nowCount and shows no label.
            int useCount = _haveCount - nowCount;
            _haveCount -= useCount;
            if (useCount > 0)
            {
                // Once shown, the label stays visible across later updates; only Setup hides it
                // again.
                ActiveUseCounter();
                AnimatorWrapper.Play(this._anim, "play", 0, 0, 1f);
                _labelUseCount.text = string.Format("-{0}", useCount);
            }

            _tweenHaveCount.StartCounter(_haveCount);
        }

        public int GetHaveCount()
        {
            return _haveCount;
        }
        private void DisActiveUseCounter()
        {
            _labelUseCount.gameObject.SetActive(false);
        }

        private void ActiveUseCounter()
        {
            _labelUseCount.gameObject.SetActive(true);
        }
    }
}
