/*
 * Builds a level-one, lower-promotion monster unit for a network minion, stops its AI and marks it
 * as not locally owned. It attaches a NetworkObject that points back at the unit and returns that
 * component with the unit inactive.
 */
namespace PVP
{
    public class NetUnitFactory
    {
        public static NetworkObject CreateMinion (eUnitName name)
        {
            var unit = default (Unit);
            DataTypes.UnitStatus data = new DataTypes.UnitStatus ();
            data._unitName = name;
            data._level = 1;
            data._starIndex = 1;
            data._promotion = ePromotion.Lower;
            data._weaponSkinIndex = 0;

            unit = EntityFactory.CreateUnitMonster (data);
            unit.StopAI ();
            unit._isMine = false;

            var sync = unit.gameObject.AddComponent<NetworkObject> ();
            sync._Unit = unit;

            // The unit is left inactive, which is the state NetObjectPool.GetObject looks for when
            // it hands an object out.
            unit.SetActive (false);
            unit._CheckDead = false;
            unit.SetupDebug (true);

            return sync;
        }
    }
}
