/*
 * Shows a batch of text labels one at a time at an anchor point, then destroys itself. AddLabel
 * clones a hidden template label for each message and recomputes one shared delay. Run reveals the
 * labels in the order they were added and schedules itself again through Invoke. Once the last
 * label is shown, Exit invokes the _OnFinsh callback and destroys the object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UILabelMsgBox : MonoBehaviour {
	public GameObject baseLabel;
	public GameObject AttachAnchor;
	private float _nextTime;
	private float _nextMinTime = 0.4f;
	private float _nextMaxTime = 0.8f;
	private float _maxTotalTime = 2;
	private List<GameObject> LabelList = new List<GameObject>();
	private int runCounter = 0;
	public Action _OnFinsh;

	public void SetLabelPosition(Transform target, Camera cam)
	{
		AttachAnchor.transform.position = BLUtils.GetCamToCamMovePosition(cam, target.position, UIPopup.Instance._Cam);
	}

	public void AddLabel(string Text)
	{
		baseLabel.SetActive(false);
		GameObject go = BLUtils.CopyGameObjectWithParent(baseLabel, AttachAnchor);
		Transform grid = BLUtils.FindChildRecursively(go.transform, "Label");
		grid.GetComponent<UILabel>().text = Text;
		go.SetActive (false);
		LabelList.Add(go);
		// The delay spreads _maxTotalTime across all labels and is then clamped to 0.4–0.8
		// seconds. For example, 3 labels give 2/3 ≈ 0.67 s, which is kept, while 10 labels give
		// 0.2 s, which is raised to 0.4 s.
		_nextTime = CalcNextTime ();
		_nextTime = _nextTime > _nextMaxTime ? _nextMaxTime : _nextTime;
		_nextTime = _nextTime < _nextMinTime ? _nextMinTime : _nextTime;
	}

	private float CalcNextTime(){
		return _maxTotalTime / LabelList.Count;
	}

	public void Run()
	{
		if (LabelList.Count > 0) {
			LabelList [runCounter].SetActive (true);		
			runCounter++;
			if (runCounter < LabelList.Count) {
				Invoke("Run", _nextTime );
			}else{
				Exit();
			}
		} 
		else {
			Exit();
		}
	}

	void Exit()
	{
		if (_OnFinsh != null) {
			_OnFinsh();
		}
		runCounter = 0;
		LabelList.Clear()	;
		_OnFinsh = null;
		Destroy (gameObject);
	}
}
