/*
 * Drives the scenario dialogue popup. A caller gets it from Create, calls Init with finish and
 * skip callbacks and then SetupMode, and passes one ScenarioDialogueData per line to Say. Say
 * sends narration (actor 0) and actor lines down separate paths, places portraits through the
 * UIScenarioActor list, and hands the text to ShowMidScreenString. That method splits the text
 * into pages of the label's maxLineCount and types each page out in a coroutine. OnClickTextBox
 * advances the dialogue, and _currentPosition, set first in Say, picks which indexed label, text
 * box and arrow every later step uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class ScenarioDialogue : MonoBehaviour
{
    /// <summary>
    /// One scripted dialogue step. actor 0 means narration; any other value is cast to eUnitName,
    /// and sayIndex is looked up in the main or sub scenario string table depending on the mode set
    /// by SetupMode.
    /// </summary>
    public struct ScenarioDialogueData
    {
        public int command;
        public int actor;
        public Scenario.eActorPosition position;
        public int sayIndex;
        public Scenario.eActorEmotion emotion;
        public eUnitDir lookAt;
        public Scenario.eDisappear disApearType;
        public float delay;
    }

    /// <summary>
    /// Handler chosen per line by GetSayFunc, either SayFuncNaration or SayFuncActor.
    /// </summary>
    private delegate void ScenarioSayFunc(ScenarioDialogueData data);

    #region PROPERTY
    /// <summary>
    /// Skip callback; BtnSkip sets it to null after invoking it, so skipping runs at most once per
    /// Init.
    /// </summary>
    public System.Action _onSkip { get; set; }


    #endregion


    /// <summary>
    /// Speaker name labels, indexed like _labelCommunication, _textBox and _nextGoMark through
    /// eActorPositionToIdx (Left 0, Center 1, Right 2).
    /// </summary>
    public UILabel[] _labelName;

    public UILabel[] _labelCommunication;


    //dialogue box
    public GameObject[] _textBox;

    //TextBox 내부 하단 설명 문구
    public GameObject[] _nextGoMark;
    public GameObject _ItemBox;
    public GameObject _ItemSprite;

    public UILabel _labelNaration;

    public UILabel _labelSituation;

    public GameObject _positionLeft;
    public GameObject _positionCenter;
    public GameObject _positionRight;

    public GameObject _situationBox;
    public GameObject _narationBox;

    public UISprite _background;
    public UISprite _background2;
    public UISprite _colorBackground;
    public List<UIScenarioActor> _actors;

    public UIButton _btnSkip;
    public UIButton _btnNext;

    public GameObject _fadeSpriteObj;
    public GameObject _CamLightSpriteObj;

    public GameObject _baseOffset;

    public ScenarioScrollbox _scrollBox;
    /// <summary>
    /// Per-axis shake strength before ShakeActor scales it by mult.
    /// </summary>
    public Vector3 _shakeBaseAmount = new Vector3(0.01f, 0.01f, 0.0f);

    public GameObject _InGameFrame;

    public GameObject[] _objChapter;
    public UILabel[] _lblChapter;

    private Scenario.eActorPosition _currentPosition = Scenario.eActorPosition.Left;
    /// <summary>
    /// Seconds between typed characters, about 33 characters per second.
    /// </summary>
    private const float typeWriterfxDelay = 0.03f;

    private System.Action _onFinsh;

    private DataForm.BaseStats _currentActorInfo;

    /// <summary>
    /// Number of the page being shown, counted from 1, so _curPage * maxLineCount is the first line
    /// index of the next page.
    /// </summary>
    private int _curPage = 1;
    private int _maxPage;
    /// <summary>
    /// Length of text counted as fully shown; OnClickTextBox treats _textOffset &gt;=
    /// _showText.Length as typing finished.
    /// </summary>
    private int _textOffset;

    /// <summary>
    /// Every line of the current text, split on '\n', from which pages are cut.
    /// </summary>
    private List<string> _divTexts;

    /// <summary>
    /// Text of the current page, each line followed by "\n"; null means nothing is left to show and
    /// the next click finishes.
    /// </summary>
    private string _showText;
    private string _currentText;

    /// <summary>
    /// Label that the last text was typed into, reused by OnClickTextBox and cleared when a line
    /// goes to a different label.
    /// </summary>
    private UILabel _lastLabel;

    private Scenario.eMode _mode;

    public static ScenarioDialogue Create()
    {
        // Instantiates the dialogue prefab under the popup UI parent and returns its
        // ScenarioDialogue component.
        GameObject objHole = BLUtils.CreateGameObjectWithParent(UIManager._Instance._parentPopUI, ConstValues.ResName._scenarioDialogueBox);

        return objHole.GetComponent<ScenarioDialogue>();
    }

    // Use this for initialization
    public void Init(System.Action onFinsh, System.Action onSkip)
    {
        _onFinsh = onFinsh;
        _onSkip = onSkip;

        _actors.ForEach(obj =>
        {
            obj.HideActor();
        });

        HideDialogue();

        // Runs before any Say, so CurPos() still uses the default Left position and hides the Left
        // name label.
        HideLabels();

        _labelSituation.text = string.Empty;
        _situationBox.SetActive(false);
        _fadeSpriteObj.SetActive(true);
        _CamLightSpriteObj.SetActive(false);
        _scrollBox.SetActive(false);
        _narationBox.SetActive(false);        
        _InGameFrame.SetActive(false);

        for (Scenario.eActorPosition i = Scenario.eActorPosition.Left; i <= Scenario.eActorPosition.Right; i++)
        {
            ShowTextBox(false, eActorPositionToIdx(i));
        }

        ClearBackground();
    }

    public void SetVisible_GameFrame(bool show)
    {
        _InGameFrame.SetActive(show);
    }

    /// <summary>
    /// Stores the mode that selects the string table, then calls SetupFunc on every actor.
    /// </summary>
    public void SetupMode(Scenario.eMode mode)
    {
        _mode = mode;

        _actors.ForEach(obj =>
        {
            obj.SetupFunc();
        });
    }

    public void Say(ScenarioDialogueData data)
    {
        // The position is stored before anything else, because ShowDialogue's later steps and
        // CurPos() look up labels and boxes by it.
        _currentPosition = data.position;
        _currentActorInfo = null;
        ShowDialogue();

        ScenarioSayFunc func = GetSayFunc(data.actor);
        func(data);
    }

    /// <summary>
    /// Hides whichever actor FindActorFromPosition returns for position, with the given disappear
    /// style and delay, and hides that position's text box.
    /// </summary>
    public void Del_Say(Scenario.eActorPosition position, Scenario.eDisappear disApearType = Scenario.eDisappear.normal, float delay = 0.0f)
    {
        var actor = FindActorFromPosition(position);
        actor.HideActor(disApearType, delay);
        _textBox[eActorPositionToIdx(position)].SetActive(false);
    }

    public void Del_All_Say()
    {
        _actors.ForEach(obj =>
        {
            obj.HideActor();
        });

        for (Scenario.eActorPosition i = Scenario.eActorPosition.Left; i <= Scenario.eActorPosition.Right; i++)
        {
            _textBox[eActorPositionToIdx(i)].SetActive(false);
        }
        // With _showText null, the next OnClickTextBox calls the finish callback at once.
        _showText = null;
    }

    //배경 색 변경
    public void ChangeBackgroundColor(float r, float g, float b)
    {
        _colorBackground.gameObject.SetActive(true);
        _colorBackground.color = new Color(r, g, b);
    }

    //배경 색 원래대로
    public void ClearBackgroundColor()
    {
        _colorBackground.color = new Color(1, 1, 1);
        _colorBackground.gameObject.SetActive(false);

        // Resetting the background color also hides any chapter title.
        ChapterOff();
    }

    public void ChapterOn(DataForm.Scenario_Event_Main data)
    {
        SetChapter(data._ChapterType, data._ChapterStringIdx, data._ChapterStringColor);
    }
    /// <summary>
    /// The name type uses chapter slot 0 and the normal type uses slot 1, each hiding the other;
    /// any other type changes nothing.
    /// </summary>
    public void SetChapter(Scenario.eChapterType type, int stringIdx, int stringColor)
    {
        switch (type)
        {
            case Scenario.eChapterType.name:
                _objChapter[1].SetActive(false);
                _objChapter[0].SetActive(true);
                _lblChapter[0].text = GetSayText(stringIdx);
                _lblChapter[0].color = GetSayColor(stringColor);
                break;
            case Scenario.eChapterType.normal:
                _objChapter[0].SetActive(false);
                _objChapter[1].SetActive(true);
                _lblChapter[1].text = GetSayText(stringIdx);
                _lblChapter[1].color = GetSayColor(stringColor);
                break;
        }
    }

    /// <summary>
    /// True while any chapter title object is active in the hierarchy.
    /// </summary>
    private bool IsChapterEvent()
    {
        for (int i = 0; i < _objChapter.Length; i++)
        {
            if (_objChapter[i].activeInHierarchy)
                return true;
        }

        return false;
    }

    public void ChapterOff()
    {
        for (int i = 0; i < _objChapter.Length; i++)
        {
            _objChapter[i].SetActive(false);
        }
    }

    /// <summary>
    /// Sprite names pad the index to three digits, e.g. BGIndex1 7 gives "sc_bg_007". The second
    /// background changes only when BGIndex2 &gt; 0; otherwise it keeps its previous sprite.
    /// </summary>
    public void ChangeBackground(int BGIndex1, int BGIndex2)
    {
        var multi = BGIndex2 > 0;

        var sAtlasName = "ui_atlas_sc_bg";
        var sSpriteName = string.Format("{0}_{1:D3}", "sc_bg", BGIndex1);

        BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, _background, sSpriteName);

        if (multi)
        {
            sAtlasName = "ui_atlas_sc_bg";
            sSpriteName = string.Format("{0}_{1:D3}", "sc_bg", BGIndex2);

            BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, _background2, sSpriteName);
        }
    }

    public void ClearBackground()
    {
        var sAtlasName = string.Empty;
        var sSpriteName = string.Empty;

        BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, _background, sSpriteName);
        BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, _background2, sSpriteName);
    }

    /// <summary>
    /// A ChapterIndex of 0 uses the numbered "sc_bg" sprite from the first atlas; any other value
    /// uses the fixed "event_cg_bg" sprite from the second atlas. Returns without change if
    /// ChapterObj has no "bg" child.
    /// </summary>
    public void ChangeChapterBG(GameObject ChapterObj, int BGIndex, int ChapterIndex)
    {
        var sAtlasName = "ui_atlas_sc_bg";
        var sSpriteName = string.Format("{0}_{1:D3}", "sc_bg", BGIndex);

        if (ChapterIndex != 0)
        {
            sAtlasName = "ui_atlas_sc_bg2";
            sSpriteName = "event_cg_bg";
        }

        Transform tBG = ChapterObj.transform.Find("bg");
        if (null == tBG)
            return;

        var obj = tBG.gameObject;
        var spr = obj.GetComponent<UISprite>();
        BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, spr, sSpriteName);
    }

    /// <summary>
    /// For i from 1 to 9, every UISprite under ChapterObj, including inactive ones, whose name
    /// contains "img_0i" gets sprite "event_cg_0i", e.g. "img_03" gets "event_cg_03".
    /// </summary>
    public void ChangeChapterIMG(GameObject ChapterObj)
    {
        var MaxCount = 10;

        var sAtlasName = "ui_atlas_sc_event";

        for (int i = 1; i < MaxCount; i++)
        {
            var strObjectName = string.Format("{0}_{1:D2}", "img", i);
            var objs = new List<UISprite>();
            ChapterObj.transform.GetComponentsInChildren(true, objs);
            var exports = objs.FindAll(obj => obj.name.Contains(strObjectName));

            exports.ForEach(val =>
            {
                var strname = string.Format("{0}_{1:D2}", "event_cg", i);
                BLUtils.NGUISpriteChangeWithAtlas(sAtlasName, val, strname);

            });
        }
    }

    public void Exit()
    {
        Destroy(gameObject);
    }

    public void HideDialogue()
    {
        _baseOffset.SetActive(false);
    }

    public void ShowDialogue()
    {
        _baseOffset.SetActive(true);
    }

    /// <summary>
    /// Hiding a box also hides the next arrow, but the arrow is looked up at the current position,
    /// not at pos.
    /// </summary>
    public void ShowTextBox(bool active, int pos)
    {
        _textBox[pos].SetActive(active);

        if (!active)
            SetNextArrow(active);
    }

    //흔들림
    public void ShakeActor(int heroIdx, float mult, int dir, float delay)
    {
        // dir 0 shakes on both axes, 1 on x only and 2 on y only, and any other value leaves a
        // zero vector. For example, dir 1 with mult 3 gives (0.03, 0, 0) with the default base
        // amount.
        Vector3 vecShark = new Vector3(0.0f, 0.0f, 0.0f);

        switch (dir)
        {
            case 0:
                vecShark = _shakeBaseAmount;
                break;
            case 1:
                vecShark.x = _shakeBaseAmount.x;
                break;
            case 2:
                vecShark.y = _shakeBaseAmount.y;
                break;
        }

        var shake = iTween.Hash("amount", vecShark * mult, "time", delay);

        // Only the first actor whose current unit index equals heroIdx is shaken.
        foreach (var actor in _actors)        
        {
            if (heroIdx == (int)actor._currentActorInfo.Unit_Idx)
            {
                iTween.ShakePosition(actor.gameObject, shake);
                break;
            }
        }
    }

    //흔들리고 있는 대상의 대화 순서가 왔을때 멈추자
    public void StopShake()
    {
        Vector3 vecShark = new Vector3(0.0f, 0.0f, 0.0f);
        // A zero amount over zero time on every actor ends any running shake.
        var shake = iTween.Hash("amount", vecShark, "time", 0);

        foreach (var actor in _actors)
        {
            iTween.ShakePosition(actor.gameObject, shake);
        }
    }

    /// <summary>
    /// Click handler: a visible chapter title is closed first, then the click finishes the line,
    /// starts the next page, or completes the page still typing.
    /// </summary>
    public void OnClickTextBox()
    {
        if (IsChapterEvent())
        {
            ChapterOff();
        }

        if (_showText == null)
        {
            _onFinsh();
            return;
        }

        // Typing is done. SetNextPageText returns true when no page is left, and TypewriterPlay
        // then sees the arrow shown and calls the finish callback. Otherwise the new page is typed
        // out.
        if (_textOffset >= _showText.Length)
        {
            if (SetNextPageText(_lastLabel))
            {
                TypewriterPlay(_lastLabel);
            }
            else
            {
                StartCoroutine(PlayTypewriterEffect(_lastLabel));
            }

            return;
        }
        else
        {
            // Typing is still running, so TypewriterPlay writes the whole page at once.
            TypewriterPlay(_lastLabel);
        }
    }
    #region SAY_FUNC
    private ScenarioSayFunc GetSayFunc(int actor)
    {
        if (actor == 0) //actor id == 나레이션
        {
            return SayFuncNaration;
        }

        return SayFuncActor;
    }

    private void SayFuncNaration(ScenarioDialogueData data)
    {
        switch (data.position)
        {
            case Scenario.eActorPosition.Situation:
                SayNaration_Situation(data);
                break;
            case Scenario.eActorPosition.NarationScroll:
                SayNaration_Scroll(data);
                break;
            default:
                SayNaration_ChatBox(data);
                break;
        }

        // Passing Non hides the sprites of all actors except those recorded at Non.
        CheckShownActor(Scenario.eActorPosition.Non);
        _labelName[CurPos()].gameObject.SetActive(false);
    }

    int CurPos()
    {
        return eActorPositionToIdx(_currentPosition);
    }

    private void SayNaration_Situation(ScenarioDialogueData data)
    {
        // Turning the box off before turning it on makes Unity send OnDisable and OnEnable again
        // when it is already showing.
        if (_situationBox.activeInHierarchy)
        {
            _situationBox.SetActive(false);
        }

        _situationBox.SetActive(true);
        _labelSituation.text = GetScenarioString(_mode, data.sayIndex);
        HideMidScreenString();
    }

    private void SayNaration_Scroll(ScenarioDialogueData data)
    {
        _scrollBox.SetActive(true);
        // The dialogue base is hidden while the text scrolls; EndScrolling closes the scroll box
        // and ends the line.
        _scrollBox.RunScroll(GetScenarioString(_mode, data.sayIndex), EndScrolling);
        _baseOffset.SetActive(false);
    }

    private void SayNaration_ChatBox(ScenarioDialogueData data)
    {
        ShowMidScreenString(Scenario.eSayType.Naration, data.sayIndex);
    }

    private void SayFuncActor(ScenarioDialogueData data)
    {
        // Exit removes the named actor and ends the line without showing any text.
        if (data.position == Scenario.eActorPosition.Exit)
        {
            FindActorFromName(data.actor).HideActor();
            _onFinsh();
            return;
        }

        // A Center speaker clears every actor and text box first; a side speaker only removes its
        // own copy from other positions.
        if (data.position == Scenario.eActorPosition.Center)
        {
            Del_All_Say();
        }
        else
        {
            HideEqualActor(data);
        }


        // Stats must be loaded before SayActor, which passes _currentActorInfo to the actor
        // portrait.
        _currentActorInfo = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)data.actor);
        SayActor(data.actor, data.position, data.emotion, data.lookAt, data.disApearType, data.delay);
        ShowMidScreenString(Scenario.eSayType.Actor, data.sayIndex);
    }

    private void SayActor(int actor, Scenario.eActorPosition currActorPos, Scenario.eActorEmotion emotion, eUnitDir lookAt, Scenario.eDisappear disApearType = Scenario.eDisappear.normal, float delay = 0.0f)
    {
        var currActor = FindActorFromPosition(currActorPos);
        UILabel label = GetLabel(currActorPos);
        Vector3 posObj = GetPosition(currActorPos);
        currActor.SetActor(_currentActorInfo, emotion, label, posObj, currActorPos, lookAt, disApearType, delay);

        CheckShownActor(currActorPos);
    }

    /// <summary>
    /// Prefers the actor already at position; otherwise takes the first actor at Non or with an
    /// inactive GameObject. May return null if no actor matches.
    /// </summary>
    private UIScenarioActor FindActorFromPosition(Scenario.eActorPosition position)
    {
        var currActor = _actors.Find(obj => obj._actorPosition == position);

        if (currActor == null)
        {
            currActor = _actors.Find(obj => obj._actorPosition == (int)Scenario.eActorPosition.Non || obj.gameObject.activeInHierarchy == false);
        }

        return currActor;
    }

    private UIScenarioActor FindActorFromName(int name)
    {
        return _actors.Find((UIScenarioActor obj) => { return (int)obj.GetUnitName() == name; });
    }

    #region SAY
    /// <summary>
    /// Left maps to Right; every other position, Center included, maps to Left.
    /// </summary>
    private Scenario.eActorPosition GetFlipPosition(Scenario.eActorPosition position)
    {
        return (position == Scenario.eActorPosition.Left) ? Scenario.eActorPosition.Right : Scenario.eActorPosition.Left;
    }
    #endregion
    /// <summary>
    /// The actor at currActorPos is activated and its sprite is shown; every other actor only has
    /// its sprite hidden and keeps its GameObject state.
    /// </summary>
    private void CheckShownActor(Scenario.eActorPosition currActorPos)
    {
        foreach (var actor in _actors)
        {
            if (actor._actorPosition == currActorPos)
            {
                actor.SetActiveGameObject(true);
                actor.SetActorActive_Sprite(true);
            }
            else
            {
                actor.SetActorActive_Sprite(false);
            }
        }
    }

    //겹치면 지우자
    private void HideEqualActor(ScenarioDialogueData data)
    {
        foreach (var actor in _actors)
        {
            if ((int)actor.GetUnitName() == data.actor)
            {
                if (actor._actorPosition != data.position)
                {
                    Del_Say(actor._actorPosition);
                }
            }
        }
    }

    private void SetActorFaceColor(Scenario.eActorPosition position, bool isActive)
    {
        var actor = FindActorFromPosition(position);

        if (actor != null)
        {
            actor.SetActiveGameObject(isActive);
        }
    }

    private void SetNextArrow(bool isOn)
    {
        _nextGoMark[CurPos()].SetActive(isOn);
    }

    private void HideLabels()
    {
        _labelName[CurPos()].gameObject.SetActive(false);
    }

    /// <summary>
    /// True unless an actor recorded at position is active in the hierarchy.
    /// </summary>
    private bool IsEmptyPosition(Scenario.eActorPosition position)
    {
        bool result = true;

        foreach (var actor in _actors)
        {
            if (actor._actorPosition == position && actor.gameObject.activeInHierarchy)
                result = false;
        }

        return result;
    }
    #endregion

    #region HELPER
    private string GetScenarioString(Scenario.eMode mode, int sayIndex)
    {
        if (mode == Scenario.eMode.Scenario)
            return DataString.GetScenarioString(sayIndex);

        return DataString.GetSubScenarioString(sayIndex);
    }

    /// <summary>
    /// Returns null for Non; for any other position it returns the name label at the current
    /// position index, whatever position is passed in.
    /// </summary>
    private UILabel GetLabel(Scenario.eActorPosition position)
    {
        if (position == (int)Scenario.eActorPosition.Non)
            return null;

        return _labelName[CurPos()];
    }

    /// <summary>
    /// Only Left, Center and Right have anchor objects.
    /// </summary>
    private Vector3 GetPosition(Scenario.eActorPosition position)
    {
        GameObject posObj = null;

        switch (position)
        {
            case Scenario.eActorPosition.Left:
                posObj = _positionLeft;
                break;
            case Scenario.eActorPosition.Center:
                posObj = _positionCenter;
                break;
            case Scenario.eActorPosition.Right:
                posObj = _positionRight;
                break;
        }

        return posObj.transform.position;
    }

    /// <summary>
    /// Narration goes to the shared narration label and actor lines to the label at the current
    /// position. Switching labels blanks the previous one so the old text does not stay on screen.
    /// </summary>
    private void ShowMidScreenString(Scenario.eSayType type, int sayIndex)
    {
        UILabel label = _labelCommunication[CurPos()];

        if (Scenario.eSayType.Naration == type)
        {
            label = _labelNaration;
        }

        if (_lastLabel != null && _lastLabel != label)
        {
            UILabel lastLabel = GetLabel(Scenario.eActorPosition.Left);
            _lastLabel.text = string.Empty;
        }

        _lastLabel = label;

        var showText = GetSayText(sayIndex);

        // An empty string ends the line at once and shows no box.
        if (showText == string.Empty)
        {
            _onFinsh();
            return;
        }

        // Only the current position's text box stays visible; the other positions from Left
        // through Right are hidden.
        for (Scenario.eActorPosition i = Scenario.eActorPosition.Left; i <= Scenario.eActorPosition.Right; i++)
        {
            if (_currentPosition == i)
            {
                ShowTextBox(true, CurPos());
            }
            else
            {
                ShowTextBox(false, eActorPositionToIdx(i));
            }
        }

        SetShowText(showText, label);
        StartCoroutine(PlayTypewriterEffect(label));
    }

    private void HideMidScreenString()
    {
        _labelCommunication[CurPos()].text = string.Empty;
    }

    /// <summary>
    /// Maps Left, Center and Right to 0, 1 and 2; any other position, such as Situation or Non,
    /// maps to 0.
    /// </summary>
    private int eActorPositionToIdx(Scenario.eActorPosition eAction)
    {
        int result = 0;

        switch (eAction)
        {
            case Scenario.eActorPosition.Left:
                result = 0;
                break;
            case Scenario.eActorPosition.Center:
                result = 1;
                break;
            case Scenario.eActorPosition.Right:
                result = 2;
                break;
        }

        return result;
    }

    private string GetSayText(int stringIdx)
    {
        var text = GetScenarioString(_mode, stringIdx);

        return text;
    }

    /// <summary>
    /// 0 gives white; any other index gives black.
    /// </summary>
    private Color GetSayColor(int colorIdx)
    {
        if (colorIdx == 0)
        {
            return Color.white;
        }
        else
        {
            return Color.black;
        }
    }

    /// <summary>
    /// Splits the text into lines and works out the page count by rounding up, e.g. 5 lines with
    /// maxLineCount 2 gives 5 / 2 = 2, and 2 * 2 &lt; 5 raises it to 3. _showText is then rebuilt
    /// from the first page only.
    /// </summary>
    private void SetShowText(string showText, UILabel mLabel)
    {
        _showText = showText;

        _divTexts = new List<string>();
        char[] delimiterChars = { '\n' };

        var divsToken = _showText.Split(delimiterChars);

        foreach (var token in divsToken)
        {
            _divTexts.Add(token);
        }

        _maxPage = _divTexts.Count / mLabel.maxLineCount;

        if (_maxPage * mLabel.maxLineCount < _divTexts.Count)
            _maxPage++;

        _showText = null;

        for (int i = 0; i < mLabel.maxLineCount; i++)
        {

            if (i >= _divTexts.Count)
                break;

            if (_divTexts[i] != null)
                _showText = _showText + _divTexts[i] + "\n";

        }
    }

    /// <summary>
    /// Loads the next page into _showText and resets _textOffset so typing starts over. Returns
    /// true, and changes nothing, when the current page is already the last one.
    /// </summary>
    private bool SetNextPageText(UILabel label)
    {
        bool isLast = false;

        if (_curPage < _maxPage)
        {
            _showText = null;
            _textOffset = 0;
            var index = _curPage * label.maxLineCount;

            for (int k = index; k < label.maxLineCount + index; k++)
            {
                if (k >= _divTexts.Count)
                    continue;

                if (_divTexts[k] != null)
                    _showText = _showText + _divTexts[k] + "\n";
            }
            _curPage++;
        }
        else
        {
            isLast = true;
        }

        return isLast;
    }

    #endregion
    //GUI
    public IEnumerator PlayTypewriterEffect(UILabel label)
    {
        WaitForSeconds delay = new WaitForSeconds(typeWriterfxDelay);

        _currentText = string.Empty;
        SetNextArrow(false);

        int counter = 0;

        if (_showText == null || string.Empty == _showText)
            yield break;

        while (_currentText.Length < _showText.Length)
        {
            if (counter >= _showText.Length)
                break;

            var nextString = _showText.Substring(counter, 1);
            // An NGUI markup tag such as a color code is added whole in one step, so its brackets
            // never show half typed.
            nextString = SkipTagText(nextString, ref counter);

            _currentText += nextString;
            label.text = _currentText;

            counter++;

            yield return delay;
        }

        _textOffset = _showText.Length;
        SetNextArrow(true);
    }

    /// <summary>
    /// When the character is '[', advances counter through the next ']' and returns the whole tag;
    /// counter is left on the ']' so the caller's increment moves past it.
    /// </summary>
    private string SkipTagText(string nextString, ref int counter)
    {
        if (nextString.Contains("["))
        {
            var tagString = string.Empty;

            while (!tagString.Contains("]"))
            {
                counter++;
                tagString = _showText.Substring(counter, 1);
                nextString += tagString;
            }
        }

        return nextString;
    }

    /// <summary>
    /// Stops the running typewriter coroutine.
    /// </summary>
    public void StopSay()
    {
        StopAllCoroutines();
    }
    private void TypewriterPlay(UILabel label)
    {
        //안전망.
        if (_nextGoMark[CurPos()].activeInHierarchy)
        {
            if (_onFinsh != null)
            {
                _onFinsh();
            }
        }
        else
        {
            _currentText = _showText;
            _textOffset = _showText.Length;

            label.text = _currentText;
        }
    }

    private void EndScrolling()
    {
        _scrollBox.SetActive(false);
        _onFinsh();
    }

    /// <summary>
    /// Completes or advances the current text, then calls the skip callback once.
    /// </summary>
    public void BtnSkip()
    {
        if (_onSkip == null)
            return;

        OnClickTextBox();
        _onSkip();
        _onSkip = null;
    }

    //디자인 변경으로 인한 Addin
    public void ShowBtnSkip(bool isVisible)
    {
        if (_btnSkip)
        {
            _btnSkip.gameObject.SetActive(isVisible);
        }

        // Showing the skip button also stops every actor shake.
        if (isVisible == true)
        {
            StopShake();
        }
    }

    public bool IsShowSkipBtn()
    {
        if (_btnSkip == null)
        {
            return false;
        }
        else
        {
            // Uses activeSelf, so the result ignores whether a parent is hidden.
            return _btnSkip.gameObject.activeSelf;
        }
    }

    public void ShowBtnNext(bool isActive)
    {
        if (_btnNext)
        {
            _btnNext.gameObject.SetActive(isActive);
        }
    }
}
