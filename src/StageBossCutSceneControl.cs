/*
 * Plays a boss entrance cut scene in the battle UI as a coroutine. StartJoinBossCutScene drives
 * the whole sequence. InitCutScene raises _isPlaying, moves the camera to the object tagged
 * joinBoss, freezes input, auto play and the timer, and hides the HUD. The start effect, the boss
 * entrance prefab and its cut scene are then spawned and waited on. ClearCutScene returns the
 * camera to the controllable player, restores the UI and resumes the battle.
 */
using DataTable;
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using StaticFunction;

public class StageBossCutSceneControl : SingletonScene<StageBossCutSceneControl>
{
    private const string joinBoss = "joinBoss";

    /// <summary>
    /// Set true by InitCutScene and false by ClearCutScene, so it is true only while
    /// StartJoinBossCutScene is between those two steps.
    /// </summary>
    public bool _isPlaying = false;  
    private GameObject _cutSceneObject = null;
    public float _camspeed = 1f;
    /// <summary>
    /// Minimum wait before the boss is spawned; StartJoinBossCutScene raises it to the start
    /// effect's clip length and keeps the raised value for later runs.
    /// </summary>
    public float _walkTime = 2f;

    /// <summary>
    /// HUD position returned by HideHud, kept so ShowUI can put the HUD back where it was.
    /// </summary>
    private Vector3 _vecHudPos = default(Vector3);

    // SetCutScenePoint 위치 등록한다
    public void SetCutScenePoint()
    {
        // If no object carries the tag, the field becomes null and GetPoint and GetTransform
        // cannot be used.
        GameObject point = GameObject.FindGameObjectWithTag(joinBoss);
        _cutSceneObject = point;
    }

    // 등록된 위치를 불러온다
    public Vector3 GetPoint()
    {
        return _cutSceneObject.transform.position;
    }

    public Transform GetTransform()
    {
        return _cutSceneObject.transform;
    }

    public IEnumerator StartJoinBossCutScene(string bossName, bool isWaveTriggerRight)
    {
        float deleteWaittime = 0.4f;
        float waittime = 0;

        GameObject destroyObj = null;

        // 1. 페이드아웃, 컷씬 시작지점으로 이동
        InitCutScene();

        // 1.5 몬스터 등장 이펙트 생성
        float startDelay = CreateResourceEffect(ConstValues.AssetName._join_boss_start);
        // Example: a 1.5 second start effect with the default of 2 waits 2 seconds; a 3 second
        // effect waits 3 and leaves _walkTime at 3.
        _walkTime = Mathf.Max(startDelay, _walkTime);

        yield return new WaitForSeconds(_walkTime);

        // 2. 보스이름을 이용하여 기존 보스 frefab과 컷씬 prefab을 가져온다
        string[] bossPath = bossName.Split('_');
        string bossNameTemp = string.Empty;
        // Strips the underscores, so a name "ab_cd" becomes "abcd" and gives the bundle
        // "boss_abcd".
        for(int index = 0; index < bossPath.Length; ++index)
        {
            bossNameTemp += bossPath[index];
        }

        string bundleName = $"boss_{bossNameTemp}";

        // 2.5 기존 보스 등장씬 생성 및 재생
        Animator anim = null;
        GameObject anchor = null;
        // The anchor and animator from the entrance prefab become the cut scene's parent and its
        // timing source.
        destroyObj = CreateResource(bossNameTemp, out waittime, out anim, out anchor);

        // 3. 보스 등장 cutscene 생성
        CreateCutScene(bundleName, bossNameTemp + ConstValues.AssetName._join_boss, out waittime, anchor, anim);

        // waittime holds the value written by CreateCutScene, which replaced the one from
        // CreateResource.
        yield return new WaitForSeconds(waittime);

        // 4. 기존 보스 등장씬 파괴
        GameObject.Destroy(destroyObj);

        // 5. 몬스터 등장 이펙트 생성 및 파괴
        CreateResourceEffect(ConstValues.AssetName._join_boss_effect);

        yield return new WaitForSeconds(deleteWaittime);

        // 6. 컷씬 정리
        ClearCutScene(isWaveTriggerRight);
    }

    /// <summary>
    /// Spawns the boss entrance prefab under the PVE UI base offset, using a path built from the
    /// joined boss name. The prefab must carry an AnimationEventFunction_JoinBoss component, which
    /// supplies the animator and the boss anchor. delay is the length of that animator's current
    /// layer 0 state.
    /// </summary>
    GameObject CreateResource(string bossNameTemp, out float delay, out Animator anim, out GameObject anchor)
    {
        string fmt = "UI/JoinBoss/UI_{0}_join_boss";
        string path = string.Format(fmt, bossNameTemp);

        GameObject joinBossControl = BLUtils.CreateGameObjectWithParent(BattleManager.GetUIBattleInfo_Pve()._baseOffset, path);
        AnimationEventFunction_JoinBoss events = joinBossControl.GetComponent<AnimationEventFunction_JoinBoss>();
        anim = events._anim;
        anchor = events._bossAnchor;

        AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);
        delay = animState.length;

        return joinBossControl;
    }

    /// <summary>
    /// Spawns a join boss effect under the base offset's parent and returns its current clip
    /// length, or 0 when it has no Animator, which leaves the caller's Max unchanged.
    /// </summary>
    float CreateResourceEffect(string res)
    {
        string fmt = "UI/JoinBoss/{0}";
        string path = string.Format(fmt, res);

        GameObject joinBossEffect = BLUtils.CreateGameObjectWithParent(BattleManager.GetUIBattleInfo_Pve()._baseOffset.transform.parent.gameObject, path);
        Animator anim = joinBossEffect.GetComponent<Animator>();
        if(null == anim)
        {
            return 0;
        }

        AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);
        return animState.length;
    }

    /// <summary>
    /// Loads the cut scene asset from the bundle under parent, falling back to the base offset when
    /// parent is null. When an animator is passed, delay comes from it rather than from the cut
    /// scene's own Animator.
    /// </summary>
    GameObject CreateCutScene(string bundleName, string assetName, out float delay, GameObject parent = null, Animator anim = null)
    {
        if(null == parent)
        {
            parent = BattleManager.GetUIBattleInfo_Pve()._baseOffset;
        }

        GameObject cutScene = BLUtils.CreateGameObjectWithParent(bundleName, assetName, parent);

        if(null == anim)
        {
            anim = cutScene.GetComponent<Animator>();
        }
        AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);
        delay = animState.length;
        return cutScene;
    }

    /// <summary>
    /// Spawns a bundle asset, waits for its current clip length, then destroys it.
    /// </summary>
    IEnumerator PlayCutScene(string bundleName, string assetName)
    {
        GameObject pref = BLUtils.CreateGameObjectWithParent(bundleName, assetName, BattleManager.GetUIBattleInfo_Pve()._baseOffset);
        Animator anim = pref.GetComponent<Animator>();
        AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);
        yield return new WaitForSeconds(animState.length);
        GameObject.Destroy(pref);
    }

    // 카메라 이동함수
    void MoveCamera(GameObject target, float speed, eSpecialCamType camType)
    {
        SingletonScene<CameraDirecter>.Instance.SetCameraTarget(target, speed, camType);
    }

    // 전체 멈춤
    void StopGame()
    {
        UIBattleInfoPve uiInfo = BattleManager.GetUIBattleInfo_Pve();
        uiInfo.SetAutoPlay(false);
        SingletonMono<InputManager>.Instance.Lock();
        SingletonMono<InputManager>.Instance.ReleaseDirection();
        SingletonMono<InputManager>.Instance.ReleaseMove();
        uiInfo._timeCountDown.PauseTime();
    }

    void ResumeGame()
    {
        UIBattleInfoPve uiInfo = this.GetBattleUIInfo_Pve();

        // The stored auto play flag is read before SetupAI and the input unlock, then written back
        // afterwards.
        bool isAuto = uiInfo._isAutoPlay;

        SingletonScene<UnitManager>.Instance.SetupAI();
        SingletonMono<InputManager>.Instance.UnLock();
        uiInfo.SetAutoPlay(isAuto);

        // Started by name, so the method name IEnum_ResumeTime must stay unchanged.
        this.StartCoroutine("IEnum_ResumeTime");

        SingletonScene<BattleManager>.Instance._UIBattleControl.BtnAttack_Release();
    }

    IEnumerator IEnum_ResumeTime()
    {
        UIBattleInfoPve uiInfo = this.GetBattleUIInfo_Pve();
        uiInfo._timeCountDown.ResumeTime();

        // Waits until the countdown object is active itself and then active in the hierarchy
        // before StartTimeCoroutine is called.
        yield return new WaitWhile(() => uiInfo._timeCountDown.gameObject.activeSelf == false);

        yield return new WaitWhile(() => uiInfo._timeCountDown.gameObject.activeInHierarchy == false);

        uiInfo._timeCountDown.StartTimeCoroutine();
    }

    // 전투UI 표시
    void ShowUI(bool isWaveTriggerRight)
    {
        if (!SingletonMono<TutorialManager>.Instance.IsPlaying())
        {
            BLUtils.PlayAnimationControl(98);
        }
        else
        {
            BLUtils.PlayAnimationControl(99);
            BLUtils.PlayAnimationControl(5);
            BLUtils.PlayAnimationControl(8);
        }

        UIBattleInfoPve uiInfo = this.GetBattleUIInfo_Pve();
        uiInfo.ShowPlayerAIIndicator();
        uiInfo.ShowGoIndicator(isWaveTriggerRight);

        // In the intro tutorial HideUI never hid the HUD, so there is no saved position to
        // restore.
        if(SingletonMono<TutorialManager>.Instance.IsIntroTutorial())
        {
            return;
        }

        uiInfo.ResumeHud(_vecHudPos);
    }

    void HideUI()
    {
        UIBattleInfoPve uiInfo = this.GetBattleUIInfo_Pve();
        uiInfo.HidePlayerAIIndicator();
        uiInfo.HideGoIndicator();

        if (!SingletonMono<TutorialManager>.Instance.IsIntroTutorial())
        {
            _vecHudPos = uiInfo.HideHud();
        }

        BLUtils.PlayAnimationControl(99);
    }

    // 컷씬 시작위치로 이동할때
    void InitCutScene()
    {
        // 컷씬 진행중 flag On
        _isPlaying = true;

        // 컷씬 지점 등록
        this.SetCutScenePoint();

        // 컷씬 포인트로 이동
        this.MoveCamera(this.GetTransform().gameObject, this._camspeed, eSpecialCamType.CutScene);

        this.StopGame();

        this.HideUI();
    }

    // 컷씬 끝난 후 정리할때
    void ClearCutScene(bool isWaveTriggerRight)
    {
        // 컷씬 진행중 flag off
        _isPlaying = false;

        // 유저 시야로 이동
        this.MoveCamera(SingletonScene<UnitManager>.Instance._ControllablePlayer._Transform.gameObject, this._camspeed, eSpecialCamType.Non);

        // 전투 ui 연출
        this.ShowUI(isWaveTriggerRight);

        // 배틀 재개
        this.ResumeGame();
    }

    public UIBattleInfoPve GetBattleUIInfo_Pve()
    {
        return  BattleManager.GetUIBattleInfo_Pve();
    }
}
