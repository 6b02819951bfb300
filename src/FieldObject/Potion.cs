/*
 * Sets a potion up like any other field object, then moves every sprite in it, including sprites
 * on inactive children, onto the Unit sorting layer one step above the player's over-order.
 */
using UnityEngine;
using ExtensionMethods;

namespace FieldObject
{
    public class Potion : Object
    {
        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            SetupGraphicOrder();
        }

        // 포션은 항상 글자 앞에 나와야 한다
        void SetupGraphicOrder()
        {
            var renderers = GetComponentsInChildren<SpriteRenderer>(true);
            foreach(var r in renderers)
            {
                r.sortingLayerName = eSortingLayerType.Unit.ToString();
                r.sortingOrder     = ConstValues.GraphicOrderInLayer._overOrderPlayer + 1;
            }
        }
    }
}
