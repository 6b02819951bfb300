// Stand-in for the single-file iTween library: its ease names and ShakePosition (shakes an object's position for a time, then puts it back).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack,
		easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	Vector3 _start, _amount;
	float _time, _elapsed;

	/// <summary>Pairs of name and value into a table.</summary>
	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>"amount" (Vector3) and "time" (seconds): a new shake replaces a running one on the same object.</summary>
	public static void ShakePosition (GameObject target, Hashtable args)
	{
		iTween shake = target.GetComponent<iTween>();
		if (shake == null) {
			shake = target.AddComponent<iTween>();
			shake._start = target.transform.localPosition;
		}
		shake._amount = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
		shake._time = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		shake._elapsed = 0f;
	}

	void Update ()
	{
		_elapsed += Time.deltaTime;
		if (_elapsed >= _time) {
			transform.localPosition = _start;
			Destroy(this);
			return;
		}
		// The shake dies down linearly over its time.
		float k = 1f - _elapsed / _time;
		transform.localPosition = _start + new Vector3(Random.Range(-_amount.x, _amount.x) * k, Random.Range(-_amount.y, _amount.y) * k, Random.Range(-_amount.z, _amount.z) * k);
	}
}
