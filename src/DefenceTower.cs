/*
 * Tower minion that plays three team-coloured effects when it attacks: a laser line from its
 * laser_point child to the target's body socket, a cannon effect on itself and a hit effect on the
 * target. The effects are kept in fields and stopped together when the attack stops, when battle
 * stops, or when the update check finds the target dead. Effect names are chosen by whether the
 * tower's team colour is Blue, and any other colour gets the Red set.
 */
using UnityEngine;
using ExtensionMethods;

public class DefenceTower : Minion
{
    private	Transform		_laserStartPoint;		//! 광선공격할때 기준점 오브젝트.
    private	Transform		_laserTarget;
    private Unit _currentTarget;	//! 광선공격할때 높이 맞출 목표 보정 오브젝트
    private	EffectBase		_effCannon;				//! 대포이펙트 클래스 캐싱
    private	EffectBase		_effLine;				//! 광선이펙트 클래스 캐싱
    private EffectBase _effTarget;

    private const		 	string _effTowerNameBlue	= "deffence_tower_blue_attack01";	//! Blue팀 포탑이펙트 이름	
    private const			string	_effLaserNameBlue	= "deffence_tower_blue_laser_B";	//! Blue팀 이펙트 광선이펙트 이름
    private const		 	string _effDamagedNameBlue	= "deffence_tower_blue_laser_Hit";	//! Blue팀 광선이펙트 타격지점 이펙트 이름

    private const		 	string _effTowerNameRed		= "deffence_tower_red_attack01";	//! Red팀 포탑이펙트 이름	
    private const			string	_effLaserNameRed	= "deffence_tower_red_laser_B";		//! Red팀 광선이펙트 이름	
    private const		 	string _effDamagedNameRed	= "deffence_tower_red_laser_Hit";	//! Red팀 광선이펙트 타격지점 이펙트 이름

    public override void Setup()
    {
        base.Setup();

        // The laser start point has to be found here because SetLineRenderer passes it as the
        // line's home end on every attack.
        this.SetupLaserPoint();
    }

    private void SetupLaserPoint()
    {
        _laserStartPoint = this.gameObject.FindChildRecursively("laser_point");
    }

    public override void OnAttack_Minions(Unit target)
    {
        // Minion's version is not called, so the mage projectile target reservation does not apply
        // to towers.
        this.PlayTowerAttackEffects(target);
    }

    public override void OnAttackStop_Minions()
    {
        base.OnAttackStop_Minions();
        this.StopTowerAttackEffects();
    }

    public override void StopBattle()
    {
        base.StopBattle();
        this.StopTowerAttackEffects();
    }

    private void PlayTowerAttackEffects(Unit target)
    {
        // The target has to be stored first because SetLineRenderer reads _laserTarget as the
        // line's far end.
        this.SetAttackTarget(target);

        _effLine = this.PlayEffect(this.GetLineEffectName()).GetComponent<EffectBase>();
        this.SetLineRenderer(_effLine.gameObject);

        _effCannon = this.PlayEffect (this.GetTowerEffectName()).GetComponent<EffectBase>();
        _effTarget = target.PlayEffect(this.GetAttackedEffectName()).GetComponent<EffectBase>();
    }

    private void SetAttackTarget(Unit target)
    {
        _currentTarget = target;
        _laserTarget = target.GetSocketTransBody();
    }

    // 공격중단조건 : 반경벗어났을때, 타겟이 죽었을때
    protected override void OnCoUpdate (float delta)
    {
        base.OnCoUpdate(delta);

        // Clearing the target after stopping means the effects are stopped once, not again on
        // every later update.
        if (_currentTarget != null && _currentTarget.IsDead() == true)
        {
            this.StopTowerAttackEffects();
            _currentTarget = null;
        }
    }
		

    private void SetLineRenderer(GameObject effect)
    {
        LineRendererEffect lineRendererEffect = effect.GetComponent <LineRendererEffect>();
        if (null == lineRendererEffect)
        {
            return;
        }

        lineRendererEffect.SetHomeAndTarget(_laserStartPoint, _laserTarget);
        // The field is replaced by the LineRendererEffect component; if there is none, the
        // EffectBase from PlayEffect stays and no endpoints are set.
        _effLine = lineRendererEffect;
    }
    private void StopTowerAttackEffects ()
    {
        // 광선 이펙트 중지
        if (null != _effLine)
        {
            _effLine.StopEffect();
        }

        // 대포 이펙트 중지
        if (null != _effCannon)
        {
            _effCannon.StopEffect();
        }

        // 타격 이펙트 중지
        if (null != _effTarget)
        {
            _effTarget.StopEffect();
        }
    }

    private string GetLineEffectName()
    {
        return this.AmIBlueTeam() == true ? _effLaserNameBlue : _effLaserNameRed;
    }
    private string GetTowerEffectName()
    {
        return this.AmIBlueTeam() == true ? _effTowerNameBlue : _effTowerNameRed;
    }
    private string GetAttackedEffectName()
    {
        return this.AmIBlueTeam() == true ? _effDamagedNameBlue : _effDamagedNameRed;
    }
    private bool AmIBlueTeam()
    {
        // Only Blue returns true, so non and any other colour use the Red effect names.
        return Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue == this.GetUnitTeamColor();
    }
}
