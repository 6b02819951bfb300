/*
 * Spawns pooled coin objects when a monster drops gold. PreLoad reads per-prefab caps from the
 * balance table, makes the pool root and pre-creates inactive coins of all three prefabs.
 * CreateGold(int, ...) then splits an amount into coin counts. Each coin comes from CreateGolds,
 * which reuses an inactive pooled coin or adds a new one up to the cap, and SetGold then places it
 * at the monster. Until PreLoad runs, every cap is zero and every list is empty, so no coin
 * appears.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageGoldDropManager : MonoBehaviour {

	public GameObject _gold1;
	public GameObject _gold5;
	public GameObject _gold10;
	public GameObject _goldRoot;

	/// <summary>
	/// Pool caps per prefab, read in PreLoad; CreateGolds adds no new coin once a list holds this
	/// many.
	/// </summary>
	private int _gold1MaxCount;
	private int _gold5MaxCount;
	private int _gold10MaxCount;

	private List<Gold> _gold1List = new List<Gold>();
	private List<Gold> _gold5List = new List<Gold>();
	private List<Gold> _gold10List = new List<Gold>();


	public void PreLoad(){
		int maxKill = GameData.GetBalanceTableValueByInt(DataForm.Balance.Destroyer_Max_Coin);
		_gold1MaxCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Gold_Coin_Max_Drop);
		_gold5MaxCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Silver_Coin_Max_Drop);
		_gold10MaxCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Bronze_Coin_Max_Drop);


		if(_goldRoot == null){
			_goldRoot = new GameObject("Pool_Gold");
		}

		// Pre-creates maxKill coins of each prefab. These count toward the caps, so a list whose
		// cap is at or below maxKill never grows later.
		for(int i = 0;i< maxKill; ++i){
			AddGoldPool(_gold1,_gold1List);
			AddGoldPool(_gold5,_gold5List);
			AddGoldPool(_gold10,_gold10List);
		}
	}

	private void AddGoldPool(GameObject goldPrefab, List<Gold> poolList){
		Gold gold = CreateGold(goldPrefab);
		gold._stateMgr.SetActive(false);
		poolList.Add(gold);
	}

	public void CreateGold(int gold, Unit player, Unit monster){
		int oneValue =  GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Gold_Coin_Value);
		int fiveValue =  GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Silver_Coin_Vlaue);
		int tenValue =  GameData.GetBalanceTableValueByInt(DataForm.Balance.Battle_Bronze_Coin_Max_Value);
		// Greedy split by integer division: with table values 10, 5 and 1, gold 27 gives goldCount
		// 2, the 7 left gives fiveCount 1, and the 2 left gives oneCount 2. A remainder below
		// tenValue spawns nothing.
		int goldCount = gold / oneValue;
		
		int fiveCount = 0;
		if(gold - (goldCount * oneValue) != 0){
			fiveCount = (gold - (goldCount * oneValue)) / fiveValue;
		}

		int oneCount = (gold - (goldCount * oneValue) - (fiveCount * fiveValue)) / tenValue;
		// goldCount coins use the _gold10 prefab and oneCount coins use the _gold1 prefab.
		for(int i = 0;i < goldCount;i++){
			CreateGold10(player, monster);
		}

		for(int i = 0;i < fiveCount;i++){
			CreateGold5(player, monster);
		}

		for(int i = 0;i < oneCount;i++){
			CreateGold1(player, monster);
		}
	}

	private void CreateGold1(Unit player, Unit monster){
		Gold gold =CreateGolds(_gold1List, _gold1, _gold1MaxCount);
		SetGold(gold, player,monster);
	}

	private void CreateGold5(Unit player, Unit monster){
		Gold gold =CreateGolds(_gold5List, _gold5, _gold5MaxCount);
		SetGold(gold, player,monster);
	}

	private void CreateGold10(Unit player, Unit monster){
		Gold gold =CreateGolds(_gold10List, _gold10, _gold10MaxCount);
		SetGold(gold, player,monster);
	}

	private void SetGold(Gold gold, Unit player, Unit monster){
		// A null coin means every pooled coin is active and the cap is reached, so that drop is
		// skipped.
		if (gold != null) {
			gold.gameObject.transform.position = monster.GetSocketTransBody().position;
			gold.SetInfo (player);
		} 
	}
		
	private Gold CreateGolds(List<Gold> list, GameObject prefab, int maxCount){
		foreach(Gold gold in list){
			if(!gold.IsActive()){
				return gold;	
			}
		}

		if (list.Count >= maxCount) {
			return null;
		}
		
		Gold newGold = CreateGold(prefab);
		list.Add(newGold);
		return newGold;
	}

	private Gold CreateGold(GameObject prefab){

		GameObject obj = ResourceManager.InstantiateGameObject(prefab);
		Gold retGold = obj.GetComponent<Gold>();
		retGold.gameObject.transform.parent = _goldRoot.transform;

		return retGold;
	}
}
