/*
 * Shows the featured heroes of the current gacha one at a time and cycles through them on a timer.
 * Setup sorts the shared exposure list by its order field, shows the first entry and starts a
 * coroutine that moves to the next entry on each tick. The left and right buttons change the index
 * and restart that timer. The index _seq is shared by the display, the buttons and the detail
 * popup, and it wraps around at both ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using PacketModel;
using QueryForm;

/// <summary>
/// 집중 모집 중인 영웅 정보
/// </summary>
public class GachaFocusHeroInfo : MonoBehaviour
{
	public UISprite _illustHero;
	public UISprite _Tier;
	public UILabel _Name;
	public List<GameObject> _starList;
	public GameObject _dropRateUp;

	private int _seq;
	private float _rollingTime;
	private bool _isSetup;
	private WaitForSeconds _rollingTick;

	/// <summary>
	/// 셋업
	/// </summary>
	public void Setup()
	{
		_seq = 0;
		// The delay between automatic moves comes from the balance table, and one WaitForSeconds
		// instance is cached and reused on every tick.
		_rollingTime = GameData.GetBalanceTableValueByFloat("Summon_Shop_Hero_Delay");
		_rollingTick = new WaitForSeconds(_rollingTime);

		// With no featured heroes the object hides itself and _isSetup stays false, so OnEnable
		// never starts rolling.
		if(null == QueryData._Gacha._gachaExposureHeroInfo || QueryData._Gacha._gachaExposureHeroInfo.Count == 0)
		{
			gameObject.SetActive(false);
			return;
		}

		// Sorts the shared query list in place, so every later index refers to this order.
		QueryData._Gacha._gachaExposureHeroInfo.Sort((x, y) => x.order.CompareTo(y.order));

		SetHeroInfo(_seq);
		StartRolling();

		_isSetup = true;
	}

	/// <summary>
	/// 정보 셋팅
	/// </summary>
	/// <param name="seq"></param>
	void SetHeroInfo(int seq)
	{
		var gachaHeroInfo = QueryData._Gacha._gachaExposureHeroInfo[seq];
		var unit = GameData.GetTable<Stats>().GetData((eUnitName)gachaHeroInfo.hero_idx);

		BLUtils.SetHeroIllustSprite(_illustHero, unit.Unit_Idx);
		BLUtils.SetupTierSpr(_Tier, unit.Tier);
		BLUtils.SetStarGrade(_starList, unit.Hero_Star_Grade_Idx);
		_Name.text = unit._UnitName;
		_dropRateUp.SetActive(gachaHeroInfo.rate_up_icon == 1);
	}

	/// <summary>
	/// 롤링 코루틴
	/// </summary>
	/// <returns></returns>
	IEnumerator RollingHeroInfo()
	{
		while (true)
		{
			yield return _rollingTick;
			MoveRightSeq();
		}
	}

	/// <summary>
	/// 롤링 시작
	/// </summary>
	void StartRolling()
	{
		// Stopping by name before starting restarts the wait, so a manual click gets a full delay
		// before the next automatic move.
		StopCoroutine("RollingHeroInfo");
		StartCoroutine("RollingHeroInfo");
	}

	/// <summary>
	/// 왼쪽 버튼
	/// </summary>
	public void OnClickLeft()
	{
		// Wraps from the first entry to the last: with 3 heroes, 0 becomes 0 - (-2) = 2; any other
		// index steps back by one.
		_seq -= _seq <= 0 ? -(QueryData._Gacha._gachaExposureHeroInfo.Count - 1) : 1;
		SetHeroInfo(_seq);
		StartRolling();
	}

	/// <summary>
	/// 오른쪽 버튼
	/// </summary>
	public void OnClickRight()
	{
		MoveRightSeq();
		StartRolling();
	}

	/// <summary>
	/// 오른쪽으로 전환
	/// </summary>
	void MoveRightSeq()
	{
		// Adding -_seq at the last index resets it to 0: with 3 heroes, 2 becomes 0.
		_seq += _seq >= (QueryData._Gacha._gachaExposureHeroInfo.Count - 1) ? -_seq : 1;
		SetHeroInfo(_seq);
	}

	/// <summary>
	/// 히어로 상세 정보 클릭
	/// </summary>
	public void OnClickViewHeroDetail()
	{
		var gachaHeroInfo = QueryData._Gacha._gachaExposureHeroInfo[_seq];
		var heroInfoData = QueryForm.HeroInfoData.CreateBasicHeroInfo((eUnitName)gachaHeroInfo.hero_idx, ePromotion.Lower);
		UIManager._Instance.CreatePop_HeroBookHeroInfo(heroInfoData, true);
	}

	void OnEnable()
	{
		// Unity stops coroutines when the object is disabled, so rolling restarts when it is
		// enabled again, but only after a successful Setup.
		if (!_isSetup)
			return;

		StartRolling();
	}
}
