using UnityEngine;
using System;
using Spine;

namespace FieldObject
{
    /// <summary>
    /// Base for pooled battlefield objects: Init once when pooled, Setup on each spawn, then Dead
    /// or Reset returns the object to the repository transform.
    /// </summary>
    [RequireComponent(typeof(Rigidbody2D))]
    public class Object : Actor
    {
        public Actor            _owner;                              // 땅에서 솟아오르는, 내려찍는, 데미지에 사용되는 오너
        Transform               _repository;                         // 오브젝트 풀로 돌아가는 경우에 사용되는 위치
        TriggerSource[]         _triggerSources;                     // 히트 시 데미지 넣는 곳
        protected float         _lifeTime         = 0f;              // 오브젝트 수명
        protected AttackOperation _attackOP       = null;            // 공격 정보
        protected Rigidbody2D   _rigidbody;                          // 리지드바디
        /// dead flag
        protected bool _IsDead { get; set; }
        public override bool IsDead() { return _IsDead; }

        public DataForm.FieldObject _Data       { get; private set; } // 박스부서지면, 포션 등등의 데이타정보
        /// <summary>
        /// Defaults to Reset in Init, so a touch removes the object at once without going through
        /// Dead and its exit animation.
        /// </summary>
        public Action _OnReset                  { get; set; }        // 건드려서 파괴 되었을 때, Dead()를 부르면 애니메이션이 재생되기 때문에 Reset()을 사용한다.

        /// <summary>
        /// Compares against the table row, so it needs Setup to have run first; before that _Data
        /// is null.
        /// </summary>
        public bool CheckAmI(eFieldObjectID id) { return _Data.Object_Id == (int)id; }

        #region object type
        // Is this box?
        public override bool AmIWoodenBox()     {  return CheckAmI(eFieldObjectID.woodbox); }
        #endregion object type


        #region override abstract
        public override Rigidbody2D GetRigidbody() { return _rigidbody; }
        #endregion override abstract

        #region table data
        // get table data
        protected DataForm.FieldObject GetTableData(eFieldObjectID id)
        {
            return GetTableData((int)id);
        }

        // get table data
        protected DataForm.FieldObject GetTableData(int id)
        {
            return GameData.GetTable<DataTable.FieldObject>().GetData(id);
        }
        // get bundle path
        protected string GetBundleName(int id)
        {
            return GetTableData(id).Res_AssetBundle_Name;
        }

        // get assetbunlde asset path
        protected string GetAssetName(int id)
        {
            return GetTableData(id).Object_Resource;
        }
        #endregion table data


        #region initialize
        // initialize
        public virtual void Init(Actor owner, Transform repository)
        {
            _owner       = owner;
            // The repository is kept as the parent while the object is pooled, so InActive and
            // Copy can put it back under it at local zero.
            _Transform.parent    = _repository = repository;

            InitPlatformCollider();
            InitRigidBody();
            InitColliderSources();
            InitGuardianWall();

            // Pooled objects start hidden; the first Setup is what shows them.
            gameObject.SetActive(false);

            _OnReset = Reset;     // delegate
        }

        // init rigidbody
        protected override void InitRigidBody()
        {
            _rigidbody = GetComponent<Rigidbody2D>();
            _rigidbody.freezeRotation = true;
            _rigidbody.isKinematic = true;
        }

        // init trigger sources, 히트 시 데미지 넣는 곳
        void InitColliderSources()
        {
            // Passing true also collects trigger sources on inactive children, which
            // InActiveDamageSource may have switched off earlier.
            _triggerSources = _Transform.GetComponentsInChildren<TriggerSource>(true);
            InitColliderSource(OnCollideEvent);
        }
        // managed aoe initialize delegate
        public void InitColliderSource(TriggerSource.CollideEventDelegate func)
        {
            ForEachTriggerSources((t) => t.Init(this, func));
        }
        #endregion initialize


        #region collide event
        // collide event from trigger sources
        void OnCollideEvent(TriggerSource source, Collider2D collied, Actor actor)
        {
            CheckCollideOnUnit(collied, actor);
        }
        // Does Shot be Dead if collide to Enemy?
        protected virtual bool CheckCollideOnUnit(Collider2D collied, Actor actor)
        {
            // A contact only counts once an attack operation is set and the actor is on the team
            // that operation applies to.
            if(IsTarget(actor) == false)
                return false;

            // Objects flagged to vanish after their effect go back to the pool on the first valid
            // hit.
            if(_Data.Effect_After_Delete == true)
                _OnReset.Invoke();
            
            // True only if the object is still alive, which subclasses rely on before playing a
            // collision animation.
            return !IsDead();
        }

        bool IsTarget(Actor target)
        {
            // Objects set up without an attack operation, such as the tower and the wooden box,
            // never treat contacts as hits.
            if (_attackOP == null) return false;

            return  IsTarget(target, _attackOP._AttackApplyTeam);
        }
        #endregion collide event


        #region hitbox soruce
        // Change hitbox team layer
        void ChangeLayerColliderSources(eTeamType teamType)
        {
            ForEachTriggerSources((t) => t.gameObject.layer = GetLayerAttack(teamType));
        }

        protected void InActiveDamageSource()
        {
            ForEachTriggerSources((t) => t.gameObject.SetActive(false));
        }

        // traversal collider that is map to aoe attack holder
        protected void ForEachTriggerSources(Action<TriggerSource> func)
        {
            // Init must run before this is called, because _triggerSources is null until then.
            for (int i = 0; i < _triggerSources.Length; ++i)
                func(_triggerSources[i]);
        }
        #endregion hitbox source


        #region setup
        // setup on craete
        public virtual void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            _owner = owner;
            // The owner supplies the team and the spawn origin, so a null owner fails here.
            Setup(owner._UnitTeamType, owner._Position, data, attackOP);
        }

        // setup on create
        void Setup(eTeamType teamType, Vector3 position, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup();

            _Data      = data;
            // Clears the dead flag, because Dead returns early while it is still set from the last
            // use.
            _IsDead    = false;

            // 움직이는 Object 는 Invoke 사이클 초기화를 해줘야 하므로 먼저 부른다
            CancelInvoke();
            // Active on Creation
            gameObject.SetActive(true);

            // The order matters here. The attack needs _owner for its target team, and
            // SetupPosition needs the owner's facing before the life timer starts.
            SetupAttackOperation(attackOP, data);            
            SetupPosition(data, position);
            SetupLifeTimer(data);

            // change team
            ChangeTeam(teamType);
        }

        // 공격 정보를 셋업한다
        void SetupAttackOperation(AttackOperation attackOP, DataForm.FieldObject data)
        {
            if(attackOP == null) return;

            // Every buff is stamped with the skill level. This writes into the shared table buff
            // list, so the last caster's level stays in it.
            foreach(var buff in data._buffInfoList)
                buff._level = attackOP._Skill._Level;

            attackOP._AttackApplyTeam = _owner.GetTargetTeamType(data.Apply_Team_Type_Idx);
            attackOP.AddBuffs(data._buffInfoList);
            // SetupTriggerSource may replace the array through ref, so the layer pass below has to
            // come after it.
            attackOP._IgnoreLastAttack = true;

            // 실제 어택 받는 곳 셋팅
            attackOP.SetupTriggerSource(ref _triggerSources, true);
            // 히트박스 물리레이어 셋팅
            ForEachTriggerSources((t) =>{
                var src = t as DamageSource;
                if (null != src)
                {
                    src.gameObject.SetActive(true);
                    src.gameObject.layer = GetLayerAttack();
                }
            });

            _attackOP = attackOP;
        }

        // setup direction 
        protected void SetupDirection(float directionX)
        {
            // Multiplying means a directionX of -1 mirrors the current scale. Calling this twice
            // restores the original facing.
            _Transform.localScale = 
                new Vector3(_Transform.localScale.x * directionX, _Transform.localScale.y, _Transform.localScale.z);
        }

        // setup position
        public void SetupPosition(DataForm.FieldObject data, Vector3 pos)
        {
            // The X offset is worked out in the owner's facing frame. With Position_X 2, a random
            // offset of 0.5 and the owner facing -1, the object lands 2.5 units to the owner's
            // left.
            var calcX = data.Position_X + _owner.CalcRandomPosition(data.Rand_Area_X, false);
            var posX  = (calcX) * GetOwnerDirection();
            var posY = data.Position_Y + _owner.CalcRandomPosition(data.Rand_Area_Y, false);
            
            var is_landing = data.Object_Landing;
            // Landing objects treat the offset as a search range for the ground rather than as a
            // fixed displacement.
            if(is_landing == true)
            {
                // 레이저로 맵 지면을 찾아낸다
                _Position = FindGroundPos(pos, new Vector2(posX, posY));

            }else
                _Position = pos + new Vector3(posX, posY, 0f);
        }

        // setup life time
        void SetupLifeTimer(DataForm.FieldObject data)
        {
            SetupLifeTimer(data.Effect_Time);
        }
        
        // setup life time
        protected void SetupLifeTimer(float lifeTime)
        {
            // A zero Effect_Time means no timer, so the object stays until it is killed or reset.
            if (lifeTime == 0f) return;

            _lifeTime = lifeTime;
            // Cancels any pending Dead timer first, so calling this again restarts the countdown
            // instead of adding a second one.
            CancelInvoke("Dead");
            Invoke("Dead", _lifeTime);
        }
        #endregion setup


        #region find ground pos
        // find ground position
        Vector3 FindGroundPos(Vector3 pos, Vector2 range)
        {
            return StaticFunction.GameUtils.FindGroundPos(pos, range, _Transform);
        }

        float GetOwnerDirection()
        {
            return StaticFunction.GameUtils.GetOwnerDirection(_owner);
        }
        #endregion find ground pos


        #region dead & deactive
        /// <summary>
        /// Safe to call more than once. If PreDeadProc returns false the object stays alive and
        /// keeps its timers.
        /// </summary>
        public void Dead()
        {
            if(IsDead())      // 이미 죽은 상태이면 리턴
                return;

            // 무인 오브젝트들은 파괴(풀), Setup을 호출하면 다시 Enable 된다.
            if (PreDeadProc())
            {
                // The flag is set before AfterDeadProc runs, so damage during a death animation is
                // ignored by OnDamage.
                _IsDead = true;
                AfterDeadProc();
                // 로직 풀로 돌아가므로 타이머 정지
                CancelInvoke();
            }
        }

        protected virtual bool PreDeadProc() { return true; }
        protected virtual void AfterDeadProc() { InActive(); }

        // 건드려서 파괴 되었을 때, Dead()를 부르면 애니메이션이 재생되기 때문에 Reset()을 사용한다.
        public void Reset()
        {
            InActive();
        }

        // inactivate and return ojbect to object pool
        public void InActive()
        {
            // Deactivate before reparenting so pooled objects stop any updates from the moment
            // they leave play.
            gameObject.SetActive(false);
            _Transform.parent = _repository;
            _Transform.localPosition = Vector3.zero;
            CancelInvoke();
        }

        public virtual void DeActive() { CancelInvoke(); }
        #endregion dead & deactive

        #region copy
        public void Copy(Object source)
        {
            // The source's owner and repository are copied, but its data and attack state are not.
            var target = source.GetComponent<Object>();
            _owner     = target._owner;
            _Transform.parent = target._repository;
            _Transform.localPosition = Vector3.zero;
        }
        #endregion copy

        #region on attack
        public override bool OnAttack(AttackOperation attackOP, Actor target, bool applyBuff = true, eHitboxType hitboxType = eHitboxType.none)
        {
            // Pooled or hidden objects never deal damage.
            if(gameObject.activeSelf == false) return false;
            if(IsAliveTarget(target) == false) return false;
            
            bool ret = false;
            if(_owner != null)
            {
                // 내 공격으로 인해 리플렉션 데미지가 반사되지 않도록 한다.
                attackOP._DamageResult._IsSkipReflectDamage = true;
                ret = _owner.OnAttack(attackOP, target, applyBuff && IsApplyBuff(), hitboxType);
            }else
            {
                // This branch only runs when _owner is null, so the buffs are added with no source
                // actor.
                target.AddBuffs(attackOP._BuffList, _owner);
                ret = true;
            }
            return ret;
        }

        protected virtual bool IsApplyBuff() { return true; }
        #endregion on attack


        #region override abstract
        // Change map and physics layer, by team type
        protected override void ChangeTeamLayerProc(eTeamType teamType)
        {
            gameObject.layer = GetLayerCollider(teamType);
            ChangeLayerColliderSources(teamType);
        }
        #endregion override abstract
    }
}
