using UnityEngine;

/// <summary>
/// Holds the inspector references the hero select logic writes into.
/// </summary>
public class UIPopSimpleHeroSelectComponent : MonoBehaviour {

	/// <summary> 타이틀 메인 라벨 </summary>
	public UILabel _topLabel;
	/// <summary> 영웅 그리드 </summary>
	public UIBaseGrid _heroGrid;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
