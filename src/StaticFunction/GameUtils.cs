/*
 * Static helpers that find target units through 2D physics overlap areas, find ground positions
 * with line casts, mirror sprites and weapons of left-facing units, and loop over lists. Both
 * overlap searches write into one shared static collider buffer. The float-range search also
 * returns one shared static list, which is cleared at the start of each call, so a caller must
 * copy or finish with the result before the next search. Each found collider becomes a unit
 * through its DamageCollisionBridge and is then filtered by IsTarget.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DataTable;
using DataForm;
using DataTypes;
using DG.Tweening;

namespace StaticFunction
{
    public class GameUtils
    {
        //2021.08.24 NOTE: AI적과 플레이어 포함 큰 수가 되면 물리연산 OverlapAreaNonAlloc의 리턴값(콜라이더 수) 배열 크기를 넘어서게 된다. 던젼1 검색 최대보스4+쫄30+플레이어5.
        private const int _maxCols = 100;

        /// <summary>
        /// Shared by every overlap search in this class, so its contents are valid only until the
        /// next search runs.
        /// </summary>
        private static Collider2D[] _searchEnemyCols = new Collider2D[_maxCols];
        /// <summary>
        /// Returned directly by the float-range SearchTargets, so a reference that a caller keeps
        /// is cleared and refilled by the next call.
        /// </summary>
        private static List<Unit> _searchUnits = new List<Unit>();

        public GameUtils() {}

        public static List<Unit> SearchTargetsHalfRange(Unit owner, eTeamType teamType, float range, bool front = true)
        {
            // Halves the given range and uses the owner's normal attack height as the vertical
            // extent, so a range of 6 searches 3 wide.
            return SearchTargets(owner, teamType, range * 0.5f, owner._NormalAttackHeight, front);
        }

        public static Unit SearchTargetNear(Unit owner, eTeamType teamType, float rangeX, float rangeY, bool front = true)
        {
            return SearchTargetNear(owner, SearchTargets(owner, teamType, rangeX, rangeY, front));
        }

        public static Unit SearchTargetNear(Unit owner, Vector2 range, eTeamType teamType)
        {
            return SearchTargetNear(owner, SearchTargets(owner, range, teamType));
        }

        public static Unit SearchTarget(Unit owner, Vector2 range, eTeamType teamType, Func<Unit, bool> extraCheck = null)
        {
            // With doBreak set, the loop stops at the first accepted unit. The result then holds
            // at most one unit, which is the first match in buffer order and not the nearest one.
            var results = SearchTargets(owner, range, teamType, extraCheck, true);
            if (results.Count == 0) return null;
            return results[0];
        }

        public static List<Unit> SearchTargets(Unit owner, Vector2 range, eTeamType teamType, Func<Unit, bool> extraCheck = null)
        {
            return SearchTargets(owner, range, teamType, extraCheck, false);
        }

        //OverlapArea
        public static List<Unit> SearchTargets(Unit owner, eTeamType teamType, float rangeX, float rangeY, bool front = true)
        {
            // Reuses the shared list instead of allocating a new one. A null owner yields that
            // emptied list, not null.
            var tmpEnemies = _searchUnits;
            tmpEnemies.Clear();
            if (null == owner) return tmpEnemies;

            var tmpEnemyCols = _searchEnemyCols;
            // The layer mask is built with team non, so team filtering happens later in IsTarget.
            var colCount 
                = BLUtils.OverlapAreaNonAlloc(owner._Position, 
                    owner.GetDirectionX(), rangeX, rangeY, front,
                    ref tmpEnemyCols,
                    owner.GetUnitTypeLayerMask(eTeamType.non));

            for ( int i = 0 ; i < colCount ; ++i )
            {
                
                var bridge = tmpEnemyCols[i].gameObject.GetComponent<DamageCollisionBridge>();
                if (null == bridge) continue;

                var target = bridge.GetUnit();
                // The facing check applies here whenever front is true.
                if ( !IsTarget(owner, target, teamType, front) ) continue;

                tmpEnemies.Add(target);
            }

            return tmpEnemies;
        }

        /// <summary>
        /// Unlike the float-range overload, this builds a new list on each call and never checks
        /// facing, because IsTarget runs with its default front of false.
        /// </summary>
        private static List<Unit> SearchTargets(Unit owner, Vector2 range, eTeamType teamType, Func<Unit, bool> extraCheck, bool doBreak)
        {
            List<Unit> units = new List<Unit>();
            ForeachUnitsInRange(
                owner, 
                target => {
                    if(!IsTarget(owner, target, teamType)) return false;
                    if(null!=extraCheck && !extraCheck(target)) return false;

                    units.Add(target);
                    // Returning true only for accepted units is what lets doBreak stop right after
                    // the first match.
                    return true;
                }, 
                doBreak, 
                range, 
                teamType);
            
            return units;
        }

        /// <summary>
        /// Centres the area on the owner's body socket position instead of _Position, takes no
        /// facing argument, and passes each bridged unit to func, whose result decides an early
        /// stop.
        /// </summary>
        private static void ForeachUnitsInRange(Unit owner, Func<Unit, bool> func, bool doBreak, Vector2 range, eTeamType teamType = eTeamType.non)
        {
            var tmpEnemyCols = _searchEnemyCols;
            int colCount 
                = BLUtils.OverlapAreaNonAlloc(owner.GetSocketTransBody().position, 
                    range,
                    ref tmpEnemyCols, 
                    owner.GetUnitTypeLayerMask(eTeamType.non));

            for ( int i = 0 ; i < colCount ; ++i )
            {
                var bridge = tmpEnemyCols[i].gameObject.GetComponent<DamageCollisionBridge>();
                if (null == bridge) continue;

                Unit target = bridge.GetUnit();
                bool bResult = func(target);
                if (bResult && doBreak) break;
            }

        }

        /// <summary>
        /// Returns null only for a null owner, a null list or an empty list. Otherwise it starts
        /// from units[0] and swaps in any living unit that is strictly closer, so ties keep the
        /// earlier unit: distances of 5, 3 and 3 pick the second unit.
        /// </summary>
        public static Unit SearchTargetNear(Unit owner, List<Unit> units)
        {
            if(null==owner || null==units || 0==units.Count) return null;

            Unit nearTarget = units[0];
            float keepDistance = Vector2.Distance(nearTarget._Position, owner._Position);

            //타겟 리스트 중에서 가장 거리가 짧은 유닛을 검색한다.
            for (int i = 0; i < units.Count; ++i)
            {
                Unit newTarget = units[i];
                if (newTarget.IsDead()) continue;

                float newDistance = Vector2.Distance(newTarget._Position, owner._Position);
                if (newDistance < keepDistance)
                {
                    keepDistance = newDistance;
                    nearTarget = units[i];
                }
            }

            return nearTarget;
        }

        /// <summary>
        /// front defaults to false, so callers that leave it out skip the facing check.
        /// </summary>
        private static bool IsTarget(Unit owner, Unit target, eTeamType teamType, bool front = false)
        {
            if (target == null || target == owner || target.IsDead()) 
                return false;

            if (target.IsCondition(eUnitCondition.Ghost) || target.IsCondition(eUnitCondition.Stealth))
            {
                return false;
            }

            if( !owner.IsTarget(target, teamType, false, false) ) return false;

            //현재 위치를 기준으로 앞에 있는 유닛인지
            if (front)
            {
                if (!CheckPositionInFront(owner.GetDirectionX(), target._Position.x, owner._Position.x)) 
                    return false;
            }
                
            return true;
        }

        private static bool CheckPositionInFront(float dirX, float targetX, float ownerX)
        {
            // dirX must equal exactly 1 or -1, and any other value counts as not in front. A
            // target at the same x as the owner is never in front.
            return (dirX == Vector2.right.x && targetX > ownerX)
                || (dirX == Vector2.left.x && targetX < ownerX);
        }

        /// <summary>
        /// Reads the Stats table. A name with no entry counts as not left-facing, so
        /// IsTowardRightUnit returns true for it.
        /// </summary>
        public static bool IsTowardLeftUnit(eUnitName name)
        {
            var table = GameData.GetTable<Stats>();
            BaseStats data = table.GetData(name);
            if ( null == data ) return false;
            return (1 == data.TowardLeftUnit);
        }
        
        public static bool IsTowardRightUnit(eUnitName name)
        {
            return !IsTowardLeftUnit(name);
        }

        public static bool IsGroundObject(GameObject collied)
        {
            return collied.layer == (int) eLayerType.BGGroundCol ||
                   collied.layer == (int) eLayerType.BGPlatformCol;
        }

        public static bool IsGuadianWallObject(GameObject collied)
        {
            return collied.layer == (int) eLayerType.SummonedEnvirDeco;
        }

        public static void InitSpriteFlip(Transform target, eUnitName name, bool uiChar)
        {
            InitWeaponFlip(target, name);
            InitUnitFlip(target, name, uiChar);
        }

        public static void InitWeaponFlip(Transform target, eUnitName name)
        {
            Transform[] weapons = BLUtils.FindChildsWithTagRecursively(target, ConstValues.Tags._weapon);
            InitWeaponFlip(weapons, name);
        }

        public static void InitWeaponFlip(Transform[] weapons, eUnitName name)
        {
            if(null==weapons || 0==weapons.Length) return;
            // Only left-facing units get their weapons mirrored. Each weapon's x scale is negated
            // and its local rotation is reset to zero.
            if (IsTowardRightUnit(name)) return;

            foreach (var w in weapons)
            {
                w.localScale = new Vector3(w.localScale.x * -1f, w.localScale.y, w.localScale.z);
                w.localRotation = Quaternion.Euler(Vector3.zero);
            }
        }

        public static void InitUnitFlip(Transform target, eUnitName name, bool uiChar = false)
        {
            //오른쪽 보는 유닛을 기준으로 만들었기 때문에 우측이면 리턴.
            if (IsTowardRightUnit(name)) return;

            Transform viewTransform = target;
            // A UI character flips the passed transform itself. Otherwise the child tagged as the
            // unit sprite is flipped, or the target when no such child is found.
            if(false == uiChar)
            {
                var sprite = BLUtils.FindChildWithTagRecursively(target, ConstValues.Tags._unitsprite);
                viewTransform = (null == sprite) ? target : sprite;
            }

            // Negating the x scale toggles it, so a second call on the same transform undoes the
            // flip.
            viewTransform.localScale = new Vector3(viewTransform.localScale.x * -1f, viewTransform.localScale.y, viewTransform.localScale.z);
        }

        public static Vector3 GetLandPos(float x)
        {
            float height = 1280f;
            return GetLandPos(x, height);
        }

        public static Vector3 GetLandPos(float x, float height)
        {
            int mask = GetGroundLayerMask();
            // Casts a vertical line at x from +height down to -height against ground and platform
            // layers. When nothing is hit, y falls back to 0, so x 5 with ground at 2 gives (5, 2,
            // 0).
            RaycastHit2D RayHit2D = Physics2D.Linecast(
                new Vector2(x, height),
                new Vector2(x, -height),
                mask);
            float posY = (null != RayHit2D.collider) ? RayHit2D.point.y : 0;
            return new Vector3(x, posY);
        }

        public static Vector3 FindGroundPos(Vector3 pos, Vector2 range, Transform rotatedObject, bool drawLine = false)
        {
            Vector3 result = pos;
            
            // Each pass feeds the previous result back in with a fifth of the range and a 0.2
            // raised start. A range.x of 10 is therefore walked in steps of at most 2, re-reading
            // the ground each time, and rotatedObject ends up matching the last surface found.
            for ( int i = 0 ; i < 5 ; ++i )
            {
                result = (Vector3)FindGroundPos((Vector2)result, range*0.2f, rotatedObject, 0.2f, drawLine);
            }
            
            return result;
        }

        public static Vector2 FindGroundPos(Vector2 origin, Vector2 range, Transform rotatedObject = null, float offsetY = 0, 
            bool drawLine = false)
        {
            int mask = GetGroundLayerMask();
            
            Vector2 start = new Vector2(origin.x, origin.y + offsetY);
            // The first cast runs forward by range.x and slightly upward from the raised start. It
            // stops at the first ground or platform hit, or else ends at its end point.
            Vector2 end = start + new Vector2(range.x, 1.4399999f);

            RaycastHit2D RayHit2D
                = Physics2D.Linecast(start, end, mask);
            Vector2 rayHitPoint = (null != RayHit2D.collider) ? RayHit2D.point : end;

            // The second cast drops a fixed distance straight down from that point to find the
            // surface beneath.
            Vector2 start_2 = new Vector2(rayHitPoint.x, rayHitPoint.y + -3.6f);
            RaycastHit2D RayHit2D_2
                = Physics2D.Linecast(rayHitPoint, start_2, mask);
            
            // Returns origin unchanged when no surface lies below, or when the downward cast
            // reports its hit at its own start point.
            if (null == RayHit2D_2.collider) return origin;
            
            if (rayHitPoint == RayHit2D_2.point) 
                return origin;

            if ( null != rotatedObject )
            {
                Vector2 normal = RayHit2D_2.normal;
                
                // The tilt is the angle between up and the surface normal, signed opposite to the
                // normal's x. A normal of about (0.5, 0.87) gives roughly -30 degrees around z.
                float directionSigned = Mathf.Sign(normal.x) * -1;
                float rot = Vector2.Angle(Vector2.up, RayHit2D_2.normal) * directionSigned;
                rotatedObject.localRotation = Quaternion.AngleAxis(rot, Vector3.forward);
            }
            
            Vector2 hitPoint = RayHit2D_2.point;
            // range.y is the height placed above the surface hit.
            Vector2 result = new Vector2(hitPoint.x, RayHit2D_2.point.y + range.y);

            return result;
        }

        public static float GetOwnerDirection(Actor actor)
        {
            Unit unit = actor as Unit;
            // An actor that is not a Unit defaults to a facing value of 1.
            return null == unit ? 1 : unit.GetDirectionValueX();
        }

        public static int GetGroundLayerMask() 
        { 
            // LayerMask.GetMask looks layers up by name, so the enum names must match the
            // project's layer names exactly.
            return LayerMask.GetMask(eLayerType.BGGroundCol.ToString(), eLayerType.BGPlatformCol.ToString()); 
        }

        public static int GetPlatformLayerMask()
        {   
            return LayerMask.GetMask(eLayerType.UnitPlatformCol.ToString(), eLayerType.UnitEnmAttack.ToString(), eLayerType.UnitAliAttack.ToString());
        }

        //player create default info
        public static UnitStatus GetDefaultStat()
        {
            var stat = new UnitStatus
            {
                _unitName = eUnitName.monster_start,
                _level = ConstValues.Normal._one,
                _starIndex = ConstValues.Normal._one,
                _promotion = ePromotion.Lower,
                _weaponSkinIndex = ConstValues.Normal._zero
            };
            return stat;
        }

        public static bool IsValidResName(string name)
        {
            return !String.IsNullOrEmpty(name)
                   && name != ConstValues.Normal._jsonNon
                   && name != ConstValues.Normal._jsonNone;
        }

        public static void Foreach<T>(List<T> list, Action<T> action)
        {
            if (null == list || 0 == list.Count) return;
            // Forward index loop, so the action must not remove items from the list.
            for (int i = 0; i < list.Count; i++) action(list[i]);
        }

        //목록에서 삭제되어 카운트가 줄어들 수 있는 action의 경우 역순으로 처리 해야한다.
        public static void ForeachInv<T>(List<T> list, Action<T> action)
        {
            if (null == list || 0 == list.Count) return;
            // Walks from the end so that removing the current item does not skip any. The Count
            // check stops early if the action empties the list.
            for (int i = list.Count - 1; i >= 0; --i)
            {
                if (0 == list.Count) return;
                action(list[i]);
            }
        }

    }
}
