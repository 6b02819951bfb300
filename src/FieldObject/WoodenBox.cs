/*
 * A wooden box set up from the woodbox table row with its durability attribute raised to 999,
 * itself as owner, no attack and membership in both teams. It also enables a circle collider found
 * under a named child and set to the collider layer. When the box dies, the inherited death
 * handling starts the down animation and the circle collider is switched off straight away.
 */
using UnityEngine;
using ExtensionMethods;
using DataTable;
using DataForm;

namespace FieldObject
{
    public class WoodenBox : DurabilityObject
    {
        CircleCollider2D _circleCol;

        #region setup
        public override void Setup()
        {
            base.Setup();

            // box data
            var info = GetBoxData();
            
            // Uses the object-level Setup, passing the box as its own owner and no attack
            // operation.
            base.Setup(this, info, null);
            ChangeTeam(eTeamType.both);

            InitHitbox();
            InitCollider();
        }

        protected override void AfterDeadProc()
        {
            base.AfterDeadProc();
            
            // Runs right after the down clip starts, so the box stops blocking during its death
            // animation.
            SetActiveCollider(false);
        }

        #endregion setup

        #region collider
        
        void InitCollider()
        {
            string path = ConstValues.ObjectName._nameColliderBox;
            var trans = gameObject.FindChildRecursively(path);
            // Takes the first CircleCollider2D at or below the named child.
            _circleCol = trans.GetComponentInChildren<CircleCollider2D>();
            _circleCol.gameObject.layer = GetLayerCollider();
            SetActiveCollider(true);
        }

        void SetActiveCollider(bool active)
        {
            _circleCol.gameObject.SetActive(active);
        }
        #endregion collider

        #region table property

        // FieldObject 테이블 참조
        DataForm.FieldObject GetBoxData()
        {
            var info = GameData.GetTable<DataTable.FieldObject>().GetData(eFieldObjectID.woodbox);
            // The durability attribute is found with Find and then written in place on the row
            // that GetData returned.
            var durAttr = info._attributeList.Find(x => x.Attribute_Idx == eFieldObjectAttributeType.durability);
            durAttr.Attribute_Val = 999f;   // 내구도를 999로 설정한다

            return info;
        }

        #endregion table property
    }
}
