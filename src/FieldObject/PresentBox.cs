/*
 * A box whose death spawns a randomly chosen field object at its own position and plays an opening
 * effect. Because OpenBox always returns true, normal death handling (flagging dead, then the
 * animated inactivation) follows the spawn.
 */
using UnityEngine;

namespace FieldObject
{
    public class PresentBox : SpineObject
    {
        UniqueEffector      _effector   = new UniqueEffector();

        public override void Init(Actor owner, Transform repository)
        {
            base.Init(owner, repository);
            _effector.Init(this);
        }

        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            // Orders the box's animation relative to its owner with an offset of -1.
            _AniControl.SetOrderInLayer(owner, -1);
        }

        protected override bool PreDeadProc()
        {
            var data = GetFieldObjectData();
            return OpenBox(_owner, _Position, data);
        }

        /// <summary>
        /// Draws an id from the owner's random source within the 1800–1807 bounds, then looks up
        /// that id's row in the FieldObject table.
        /// </summary>
        protected DataForm.FieldObject GetFieldObjectData()
        {
            // 랜덤 박스 
            var id   = _owner._Random.Next(1800, 1807);
            return GameData.GetTable<DataTable.FieldObject>().GetData(id);
        }

        bool OpenBox(Actor owner, Vector2 pos, DataForm.FieldObject data)
        {
            // Passes on the box's own attack operation, which is left unset whenever the box was
            // set up with a null one.
            _FieldObjectManager.SpawnObject(owner, pos, data, _attackOP);
            _effector.PlayEffect("maron_skill02", 0f, 1f);
            return true;
        }
    }
}
