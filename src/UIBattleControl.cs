/*
 * Drives the battle HUD for the controllable hero: skill buttons, their cooldown labels and
 * effects, the dash control, and input routed through a button-type or joystick-type key
 * controller. Init must run first. It creates per-unit slot status lists, records the controllable
 * unit, binds the skill buttons and picks the key controller. Each frame, BLUpdate moves the unit,
 * handles held attack and compares each skill's live status with the status recorded on the
 * previous frame, so buttons are rebuilt only on change. Button presses come back through
 * CheckSkillStatus, which reads those recorded statuses to choose sounds and effects.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;
using static BattleKeyControlBase;
using DataForm;

public class UIBattleControl : MonoBehaviour {

    public UIBattleDashControl _dash;
    public List<SkillButton> _skillBtns;
    public GameObject _buttonTypeUI;
    public GameObject _joyStickTypeUI;

    /// <summary>
    /// Per unit, one status record for each of the three button slots, in slot order.
    /// CheckSkillStatus indexes this list by a zero-based slot number.
    /// </summary>
    Dictionary<Unit, List<CoolTimeData>> _coolTimes = new Dictionary<Unit, List<CoolTimeData> >();
    System.Action<Unit, eSkillSlot> _skillUsedCallback;
    int _controllablePlayerID;

    List<Unit> _units;
    BattleKeyControlBase _keyControllor;

    private void Awake() {
        SingletonMono<InputManager>.Instance.Lock();
    }

    public void SetupKeyControllorType() {
        var type = SingletonMono<InputManager>.Instance.IsJoystick() ? eControllerType.joyStick : eControllerType.button;
        // Joystick input selects the joystick type. Otherwise the button type is requested, which
        // SetKeyControllType may still override.
        SetKeyControllType(GetControllUnit(),type, _joyStickTypeUI, _buttonTypeUI);
    }

    public void Init(List<Unit> targets,  Unit currentPlayUnit) {
        _coolTimes.Clear();

        // Every unit starts with slots one to three marked Able. Dictionary.Add throws if the same
        // unit appears twice in targets.
        targets.ForEach((obj) => {
            var value = new List<CoolTimeData>()
            {
                new CoolTimeData(eSkillSlot.slot01, eSkillStatus.Able),
                new CoolTimeData(eSkillSlot.slot02, eSkillStatus.Able),
                new CoolTimeData(eSkillSlot.slot03, eSkillStatus.Able),
            };

            _coolTimes.Add(obj, value);
        });

        // Records the controllable entity ID and resets that unit's statuses to Non before the
        // buttons are bound.
        SetCoolTimer(currentPlayUnit);

        _skillBtns.ForEach(obj => obj.Init());
        SetupSkillUI(currentPlayUnit);
        SkillLevelCheck(currentPlayUnit);

        _dash.Setup(currentPlayUnit);
        currentPlayUnit._SkillManager._Dash = _dash;

        // _units must be set before SetupKeyControllorType, which looks up the controllable unit
        // in it.
        _units = targets;
        SetupKeyControllorType();
    }

    //프로젝트에서 사용된 능동 버프 스킬들 초기화 시 필요한 함수
    private void InitActiveBuffType(Unit controllablePlayer)
    {
        _coolTimes[controllablePlayer].ForEach((obj) =>
        {
            if (IsActiveTypeByBuff(obj))
            {
                SetSkillBtnActiveTypeByBuff(obj._skillSlotNum, true);
            }
        });
    }

    private Unit GetControllUnit() {
        // Returns null when no unit has the recorded entity ID.
        return _units.Find((obj) => obj._EntityID == _controllablePlayerID);
    }

    public void RegistSkillUseCallback(System.Action<Unit,eSkillSlot> callback) {
        _skillUsedCallback = callback;
    }

    public void SetSkillBtnUsing(Unit targetUnit, eSkillSlot skillSlotNum) {//실제 스킬 사용
        // The button is switched off before the callback runs. The per-frame update switches it on
        // again once the slot's status changes.
        SetSkillBtnOnOff(skillSlotNum, false);
        _skillUsedCallback?.Invoke(targetUnit, skillSlotNum);
    }

    void InitSkillBtnEffect(eSkillSlot skillSlotNum)
    {
        SetSkillBtnEffect(skillSlotNum, false, false);
    }

    void SetSkillBtnEffect(eSkillSlot slot, bool isShowActiveEffect, bool isShowInputNotiEffect)
    {
        // Only slots one to three have buttons. The effect and on/off helpers ignore any other
        // slot.
        if (IsBtnSkill(slot))
        {
            GetSkillButton(slot).SetSkillBtnEffect(isShowActiveEffect, isShowInputNotiEffect);
        }
    }

    public void TurnOffActiveSpecialEffect(eSkillSlot slot)
    {
        if (IsBtnSkill(slot))
        {
            GetSkillButton(slot).TurnOffActiveSpecialEffect();
        }
    }

    void SetSkillBtnActiveTypeByBuff(eSkillSlot slot, bool isOn)
    {
        if (IsBtnSkill(slot))
        {
            GetSkillButton(slot).SetBuffTypeActive(isOn);
        }
    }

    void SetSkillBtnOnOff(eSkillSlot slot, bool isOn) {
        if (IsBtnSkill(slot)) {
            GetSkillButton(slot).SetSkillBtnOnOff(isOn);
        }
    }

    bool IsBtnSkill(eSkillSlot skillSlotNum)
    {
        return skillSlotNum == eSkillSlot.slot01 ||
            skillSlotNum == eSkillSlot.slot02 ||
            skillSlotNum == eSkillSlot.slot03;
    }
    void SetupSkillUI(Unit unit)
    {
        var skillManager = unit._SkillManager;
        var actives = skillManager.GetActiveSkillList(eAtkType.skill);
        for (int i = 0; i < actives.Count; i++)
        {
            // Buttons are matched by their UI placement slot, not by skill slot. Skills outside
            // slots one to three, or with no matching button, stay unbound.
            if (!IsBtnSkill(actives[i]._Data._Skill_Slot_Num))
            {
                continue;
            }
            var skillBtn = _skillBtns.Find((obj) =>
            {
                return obj._uiPlaceSlot == actives[i]._Data._UISkill_Slot_Num;
            });
            if (skillBtn != null)
            {
                skillBtn.Setup(actives[i], BtnSkillPress, BtnSkillRelease);
            }
        }

        InitActiveBuffType(unit);
    }

    SkillButton GetSkillButton(eSkillSlot slot)
    {
        return _skillBtns.Find(obj => obj._skillSlot == slot);
    }

    void SetSkillBtnLabel(eSkillSlot slot, string text) {
        GetSkillButton(slot).SetSkillCoolTime(text);
    }

    public void BLUpdate(float dt) {
        // The three per-frame steps run only if the key controller's block check invokes this
        // delegate.
        CheckBlockControllor(() => {
            UpdateMove(dt);
            WhenNormalAttackPressAttack();
            SkillCoolTimeUpDate(dt);
        });
    }

    public void SetCoolTimer(Unit controllablePlayer) {
        _controllablePlayerID = controllablePlayer._EntityID;
        InitCoolTime(controllablePlayer._EntityID);
    }

    public void ChangePlayer(Unit controllablePlayer) {
        // Resetting statuses to Non makes the next update rebuild every button for the new player.
        SetCoolTimer(controllablePlayer);
        SetupSkillUI(controllablePlayer);
    }

    void SkillLevelCheck(Unit unit)
    {
        var activeSkill = unit._SkillManager.GetActiveSkillList(eAtkType.skill);
        for (int i = 0; i < activeSkill.Count; i++)
        {
            // Buttons of level-zero skills are switched off. SkillCoolTimeUpDate skips those
            // slots, so they stay off.
            SetSkillBtnOnOff(activeSkill[i]._Data._Skill_Slot_Num, IsNotSkillLevelZero(unit, activeSkill[i]));
        }
    }

    bool IsNotSkillLevelZero(Unit unit, SkillSystem.ActiveSkill skill)
    {
        return unit._SkillManager.GetSkill(skill._Data._ASkill_Idx)._Level > 0;
    }

    bool IsPlayer(int entityID,int valueCount) {
        // A unit matches only if it is the controllable entity and has at least one status record.
        return _controllablePlayerID == entityID && valueCount > 0;
    }

    bool IsLevelZeroSkill(SkillSystem.SkillManager skillManager, eSkillSlot currSlotNum) {
        return skillManager.GetActiveSkill(eAtkType.skill, currSlotNum)._Level == 0;
    }

    KeyValuePair<Unit, List<CoolTimeData>> FindPlayerCoolTime() {
        var player = new KeyValuePair<Unit, List<CoolTimeData>>();
        // Linear scan by position. If no entry matches, the default pair with a null key and value
        // is returned.
        for( int i=0;i<_coolTimes.Count;i++ ) {
            KeyValuePair<Unit,List<CoolTimeData>> valueOfKey = 
                System.Linq.Enumerable.ElementAt(_coolTimes, i);
            if ( IsPlayer(valueOfKey.Key._EntityID, valueOfKey.Value.Count) ) {
                player = valueOfKey;
                break;
            }
        }
        return player;
    }

    bool IsNotReadySkill(eSkillStatus skillStatus) {
        return skillStatus == eSkillStatus.Waiting_CoolTime || skillStatus == eSkillStatus.NotEnoughMP;
    }

    void ActivateSetup(CoolTimeData uiCoolData, eSkillStatus skillStatus, eSkillStatus uiSkillStatus,
        eSkillSlot currSlotNum) {
        // Compares the live status with the status recorded last frame. If they match, at most the
        // special effect is switched off. On a change, the button is rebuilt in full and the new
        // status is recorded. Example: a my_buff skill moving from Waiting_CoolTime to Able gets
        // the active and input-notice effects. Its buff-type display stays off because the notice
        // is shown, the button turns on and the label is cleared.
        var isShowInputNotiEffect = IsShowInputNotiEffect(skillStatus, uiCoolData);
        var isSameSkillStatus = IsSameSkillStatus(skillStatus, uiSkillStatus);

        if (isSameSkillStatus) {
            if(!isShowInputNotiEffect)
                TurnOffActiveSpecialEffect(currSlotNum);
            return;
        }

        bool isActiveState = IsActiveState(skillStatus);
        bool isShowActiveEffect = isActiveState;
        if ( skillStatus == eSkillStatus.Wait_Next_Input ) {
            isShowInputNotiEffect = true;
        }

        SetSkillBtnEffect(currSlotNum, isShowActiveEffect, isShowInputNotiEffect);
        var isActiveTypeByBuff = IsActiveTypeByBuff(uiCoolData);
        SetSkillBtnActiveTypeByBuff(currSlotNum, isActiveTypeByBuff && !isShowInputNotiEffect);
        SetSkillBtnOnOff(currSlotNum, isShowActiveEffect);
        SetSkillBtnLabel(currSlotNum, string.Empty);

        // Recording the status here lets the next frame detect that nothing changed and skip the
        // rebuild.
        uiCoolData._skillStatus = skillStatus;
    }
    eActiveType GetActiveType(CoolTimeData uiCoolData) {
        KeyValuePair<Unit, List<CoolTimeData>> player = FindPlayerCoolTime();
        SkillSystem.SkillManager skillManager = player.Key._SkillManager;
        // Reads the active type from the controllable unit's skill data for this slot.
        DataForm.ActiveSkill data = skillManager.GetActiveSkillData(eAtkType.skill, uiCoolData._skillSlotNum);
        return data._Active_Type;
    }

    bool IsShowInputNotiEffect(eSkillStatus skillStatus,CoolTimeData uiCoolData) {
        eActiveType actual = GetActiveType(uiCoolData);
        // A notice shows while waiting for the next input, or when a buff-type skill is ready.
        return skillStatus == eSkillStatus.Wait_Next_Input
             || ((actual == eActiveType.my_buff || actual == eActiveType.enemy_buff) && skillStatus == eSkillStatus.Able);
    }

    bool IsActiveTypeByBuff(CoolTimeData uiCoolData) {
        return GetActiveType(uiCoolData) == eActiveType.my_buff ||
            GetActiveType(uiCoolData) == eActiveType.enemy_buff;
    }

    bool IsSameSkillStatus(eSkillStatus skillStatus, eSkillStatus uiSkillStatus) {
        // Non never counts as unchanged. A status reset to Non therefore forces a full rebuild on
        // the next ActivateSetup.
        return skillStatus == uiSkillStatus && (skillStatus != eSkillStatus.Non&& uiSkillStatus != eSkillStatus.Non);
    }

    void DeActivateSetup(CoolTimeData uiCoolData, eSkillSlot currSlotNum) {
        // Recording Block_Input means a later live status other than Block_Input is seen as a
        // change, and the button is rebuilt.
        uiCoolData._skillStatus = eSkillStatus.Block_Input;

        InitSkillBtnEffect(currSlotNum);        
        SetSkillBtnOnOff(currSlotNum, false);
    }

    bool IsActiveState(eSkillStatus skillStatus) {
        return skillStatus == eSkillStatus.Able || skillStatus == eSkillStatus.Wait_Next_Input;
    }

    void LeftCoolTimeSetup(SkillSystem.SkillManager skillManager, CoolTimeData uiCoolData,
        eSkillStatus skillStatus, eSkillStatus uiSkillStatus,eSkillSlot currSlotNum) {

        // Labels are written only while the skill is cooling down or lacks MP. For other statuses
        // the label keeps whatever ActivateSetup set.
        if (!IsNotReadySkill(skillStatus)) {
            return;
        }

        float leftCoolTime = skillManager.GetRemainCoolTime(currSlotNum);
        if ( leftCoolTime > 0 ) {
            // One decimal is shown at one second or less. One decimal is also shown while the
            // remaining time exceeds the integer part of a fractional total. Example: with a total
            // of 5.5, 5.2 left shows 5.2 and 3.4 left shows 3. With a total of 5, 0.7 left shows
            // 0.7.
            bool isFloat = leftCoolTime <= 1;
            float totalCooltime = skillManager.GetTotalCoolTime(currSlotNum);
            int totalCoolTimeInt = (int)totalCooltime;
            if(totalCooltime > totalCoolTimeInt) {
                if(leftCoolTime > totalCoolTimeInt) {
                    isFloat = !(leftCoolTime <= totalCoolTimeInt);
                }
            }

            var numberFormat = isFloat == true ? "{0:F1}" : "{0:F0}";
            SetSkillBtnLabel(currSlotNum, string.Format(numberFormat, leftCoolTime));
        }
        else {
            SetSkillBtnLabel(currSlotNum, string.Empty);
        }
    }

    void SkillCoolTimeUpDate(float dt) {
        KeyValuePair<Unit,List<CoolTimeData>> player = FindPlayerCoolTime();
        SkillSystem.SkillManager skillManager = player.Key._SkillManager;
        List<CoolTimeData> coolTime = player.Value;
        for (int i = 0; i< coolTime.Count;i++) {

            eSkillSlot currSlotNum = coolTime[i]._skillSlotNum;
            eSkillStatus prevSkillStatus = coolTime[i]._skillStatus;

            // Skipping level-zero skills keeps the off state that SkillLevelCheck set.
            if (IsLevelZeroSkill(skillManager, currSlotNum)) {
                continue;
            }

            eSkillStatus skillStatus = skillManager.GetActiveSkillStatus(eAtkType.skill, currSlotNum);
            
            // While the unit cannot take skill input, every slot is blocked. Otherwise each slot's
            // live status is compared with prevSkillStatus.
            if ( player.Key.CanUseSkillIput() ) {
                ActivateSetup(player.Value[i], skillStatus, prevSkillStatus, currSlotNum);
            }
            else {
                DeActivateSetup(player.Value[i],currSlotNum);
            }

            // Runs every frame after the status update, so the countdown label refreshes even when
            // the status has not changed.
            LeftCoolTimeSetup(skillManager, player.Value[i],skillStatus, prevSkillStatus, currSlotNum);
        }
    }


    void InitCoolTime(int entityID) {

        // Resets every slot of the matching unit to Non, which IsSameSkillStatus treats as a
        // change on the next update.
        for (int i = 0; i < _coolTimes.Count; i++) {//각 유닛
            var targetUnit = System.Linq.Enumerable.ElementAt(_coolTimes, i);

            if (entityID == targetUnit.Key._EntityID) {
                if (targetUnit.Value.Count > 0) {
                    for (int cnt = targetUnit.Value.Count-1; cnt >=0; cnt--) {//스킬
                        targetUnit.Value[cnt]._skillStatus = eSkillStatus.Non;
                    }
                }
            }
        }
    }

    public bool InDownArea() {
        // Reports false until Init has created a key controller.
        if(_keyControllor == null ) {
            return false;
        }
        return _keyControllor.InDownArea;
    }

    public void SetKeyControllType(Unit player ,eControllerType keyType, GameObject joyStickUI, GameObject buttonTypeUI) {
        switch (keyType) {
            case eControllerType.button:
                // While the tutorial is playing, a button-type request still gets the joystick
                // controller and joystick UI.
                if(!SingletonMono<TutorialManager>.Instance.IsPlaying()) {
                    joyStickUI.SetActive(false);
                    buttonTypeUI.SetActive(true);
                    _keyControllor = new BattleKeyControlButtonType();
                }
                else {
                    joyStickUI.SetActive(true);
                    buttonTypeUI.SetActive(false);
                    _keyControllor = new BattleKeyControlJoystickType();
                }
                break;
            case eControllerType.joyStick:
                joyStickUI.SetActive(true);
                buttonTypeUI.SetActive(false);
                _keyControllor = new BattleKeyControlJoystickType();
                break;
            default:
                break;
        }
        // The controller receives the joystick UI in every branch, including the button type.
        _keyControllor.Set(player, joyStickUI);
    }

    public void UpdateMove(float dt)
    {
        if(_keyControllor == null ) {
            return;
        }
        _keyControllor.Update(dt);
    }

    /// <summary>
    /// This and the following input handlers forward to the key controller and need Init to have
    /// created it.
    /// </summary>
    public void BtnLeft()
    {
        _keyControllor.BtnLeft();
    }
    public void BtnRight() {
        _keyControllor.BtnRight();
    }

    public void BtnReleaseDirection() {
        _keyControllor.BtnReleaseDirection();
    }

    public void BtnJump() {
        _keyControllor.BtnJump();
    }

    public void BtnJump_Release() {
        _keyControllor.BtnJump_Release();
    }

    public void BtnPlatformDown() {
        _keyControllor.BtnMultiDown();
    }

    public void BtnStickDown() {
        _keyControllor.BtnStickDown();
    }

    public void BtnStickDownRelease() {
        _keyControllor.BtnStickDownRelease();
    }

    public void BtnStickUp() {
        _keyControllor.BtnStickUp();
    }

    public void BtnStickUpRelease()
    {
        _keyControllor.BtnStickUpRelease();
    }

    public void BtnAttack(){
        _keyControllor.BtnAttack();
    }

    public void BtnAttack_Release() {
        _keyControllor.BtnAttack_Release();
    }

    public void UpdateJoyStick(){
        _keyControllor.UpdateJoyStick();
    }

    void BtnSkillPress(eSkillSlot slot)
    {
        // Passing CheckSkillStatus lets the controller trigger sound and effect feedback for the
        // press.
        _keyControllor.BtnSkillPress(slot, CheckSkillStatus);
    }

    void BtnSkillRelease(eSkillSlot slot)
    {
        _keyControllor.BtnSkillRelease(slot, CheckSkillStatus);
    }

    public InputManager.ACTION GetSkillUIButtonAction(eSkillSlot slot, bool isPress)
    {
        // slot here is the UI placement slot. The controller receives the matching button's skill
        // slot.
        var selectedBtn = _skillBtns.Find((obj)=>obj._uiPlaceSlot == slot);

        return _keyControllor.GetSkillUIButtonAction(selectedBtn._skillSlot, isPress);
    }

    public void WhenNormalAttackPressAttack() {
        _keyControllor.WhenNormalAttackPressAttack();
    }

    void CheckBlockControllor(System.Action func) {
        _keyControllor.CheckBlockControllor(func);
    }

    void CheckSkillStatus(InputManager.ACTION act)
    {
        // A negative slot number means the action is not a skill action.
        int slotNum = _keyControllor.TransActionToSlotNum(act);
        if (slotNum < 0) {
            return;
        }
        
        // These are the statuses recorded by the last per-frame update, not fresh queries.
        List<CoolTimeData> coolTimes = FindPlayerCoolTime().Value;

        PlaySkillNotUseSound(IsMpNotEnough(slotNum, coolTimes) || IsWaitCoolTime(slotNum, coolTimes));
        ShowLowVigor(IsMpNotEnough(slotNum, coolTimes));
        // The zero-based list index becomes a slot enum by adding one. The press effect plays when
        // the recorded status is Able or Wait_Next_Input. The not-usable sound plays when it is
        // NotEnoughMP or Waiting_CoolTime.
        ShowBtnPressEffect(( eSkillSlot )(slotNum + 1), IsAbleSkill(slotNum, coolTimes) || CanNextSkillPlay(slotNum, coolTimes));
    }

    void PlaySkillNotUseSound(bool play) {
        if(play) SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.SkillNotUse, 1);
    }

    void ShowLowVigor(bool play) {
        UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
        // If the battle info is missing, no low-MP notice is shown.
        if( null != battleInfo) {
            if(play) battleInfo.ShowHeroLowMP();
        }
    }

    bool IsMpNotEnough(int slotNum, List<CoolTimeData> coolTimes) {
        return coolTimes[slotNum]._skillStatus == eSkillStatus.NotEnoughMP;
    }

    bool IsWaitCoolTime(int slotNum, List<CoolTimeData> coolTimes) {
        return coolTimes[slotNum]._skillStatus == eSkillStatus.Waiting_CoolTime;
    }

    bool IsAbleSkill(int slotNum, List<CoolTimeData> coolTimes) {
        return coolTimes[slotNum]._skillStatus == eSkillStatus.Able;
    }

    bool CanNextSkillPlay(int slotNum, List<CoolTimeData> coolTimes) {
        return coolTimes[slotNum]._skillStatus == eSkillStatus.Wait_Next_Input;
    }

    void ShowBtnPressEffect(eSkillSlot slot, bool isPlay)
    {
        if (IsBtnSkill(slot))
        {
            if (isPlay) GetSkillButton(slot).SetPressEffect();
        }
    }
    
}
