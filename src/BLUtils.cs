using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Game-wide helpers: GameObject/NGUI wrappers, number and text formatting, small math.
/// Popups, saves/paths, time and game-table helpers are in the BLUtils.*.cs partial files.
/// </summary>
public static partial class BLUtils
{
	public delegate float EasingFunction(float start, float end, float value);

	private static Random512 _random = new Random512();
	public static Random512 _Random
	{
		get { return _random; }
	}

	private static int _uniqueIndex = 0;
	public static int GetUniqueIndex()
	{
		return ++_uniqueIndex;
	}

	#region GameObject
	public static void SetGameObjectActive(this GameObject go, bool isActive)
	{
		if (null == go) return;

		if (go.activeSelf != isActive)
			go.SetActive(isActive);
	}

	/// delay 동안 isActive 상태를 유지한 뒤 반대로 돌린다.
	public static void KeepGameObjectActive(GameObject go, bool isActive, float delay)
	{
		if (null == go) return;

		SetGameObjectActive(go, isActive);
		UIPopup.Instance.StartCoroutine(CoKeepGameObjectActive(go, !isActive, delay));
	}

	private static System.Collections.IEnumerator CoKeepGameObjectActive(GameObject go, bool isActive, float delay)
	{
		yield return new WaitForSeconds(delay);
		SetGameObjectActive(go, isActive);
	}

	public static GameObject CreateGameObject(string path)
	{
		return ResourceManager.CreateGameObject(path);
	}

	public static GameObject CreateGameObjectWithParent(GameObject parent, string path)
	{
		GameObject go = ResourceManager.CreateGameObject(path);
		SetChildToParent(go, parent);
		return go;
	}

	public static GameObject CreateGameObjectWithParent(string bundleName, string assetName, GameObject parent)
	{
		GameObject go = ResourceManager.CreateGameObject(bundleName, assetName);
		SetChildToParent(go, parent);
		return go;
	}

	public static GameObject CopyGameObjectWithParent(this GameObject prefab, GameObject parent)
	{
		if (null == prefab) return null;

		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.name = prefab.name;
		SetChildToParent(go, parent);
		go.SetActive(true);
		return go;
	}

	/// 부모 아래로 옮기고 로컬 값을 초기화한다.
	public static void SetChildToParent(GameObject child, GameObject parent)
	{
		if (null == child) return;

		if (null != parent)
			ExtensionMethods.GameObjectEx.ResetTransform(child, parent);
		else
			ExtensionMethods.GameObjectEx.ResetTransform(child);
	}

	/// NGUI 자식으로 붙인다 (레이어, 위젯 갱신).
	public static void UIAddChild(GameObject parent, GameObject child)
	{
		SetChildToParent(child, parent);
		if (null != child && null != parent)
			ExtensionMethods.GameObjectEx.ChangeLayersRecursively(child, parent.layer);
	}

	public static GameObject NGUICreateEmptyGameObject(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		SetChildToParent(go, parent);
		return go;
	}

	public static void SetUIWidjetAnchor(UIWidget widget, GameObject target)
	{
		if (null != widget)
			widget.SetAnchor(target);
	}

	public static Transform FindChildRecursively(Transform parent, string name)
	{
		if (null == parent) return null;

		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name) return child;

			Transform find = FindChildRecursively(child, name);
			if (null != find) return find;
		}
		return null;
	}

	public static List<Transform> FindChildsRecursively(Transform parent, string name)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent.GetComponentsInChildren<Transform>(true))
		{
			if (t != parent && t.name == name) list.Add(t);
		}
		return list;
	}

	public static Transform FindChildWithTagRecursively(Transform parent, string tag)
	{
		Transform[] finds = FindChildsWithTagRecursively(parent, tag);
		return finds.Length > 0 ? finds[0] : null;
	}

	public static Transform[] FindChildsWithTagRecursively(Transform parent, string tag)
	{
		return Array.FindAll(ExtensionMethods.GameObjectEx.FindChildWithTagRecursively(parent.gameObject, tag), t => t != parent);
	}

	public static void HideChilds(Transform parent)
	{
		for (int i = 0; i < parent.childCount; ++i)
			parent.GetChild(i).gameObject.SetActive(false);
	}

	public static void ChangeLayersRecursively(Transform trans, string layerName)
	{
		ExtensionMethods.GameObjectEx.ChangeLayersRecursively(trans.gameObject, LayerMask.NameToLayer(layerName));
	}

	/// 렌더러 sortingOrder 를 addOrder 만큼 올린다.
	public static void ChangeOrderRecursively(Transform trans, int addOrder)
	{
		foreach (Renderer r in trans.GetComponentsInChildren<Renderer>(true))
			r.sortingOrder += addOrder;
	}

	public static int SortByNameNumber(GameObject a, GameObject b)
	{
		return GetNameNumber(a.name).CompareTo(GetNameNumber(b.name));
	}

	private static int GetNameNumber(string name)
	{
		Match m = Regex.Match(name, @"\d+");
		return m.Success ? int.Parse(m.Value) : 0;
	}
	#endregion

	#region NGUI
	public static void SetLabelText(this UILabel label, string text)
	{
		if (null == label) return;

		label.text = text;
	}

	public static void SetLabelColor(UILabel label, Color color)
	{
		if (null == label) return;

		label.color = color;
	}

	public static void NGUISpriteChange(UISprite sprite, string spriteName, bool makePixelPerfect = true)
	{
		if (null == sprite) return;

		sprite.spriteName = spriteName;
		if (makePixelPerfect)
			sprite.MakePixelPerfect();
	}

	public static void NGUISpriteChangeWithAtlas(string atlasName, UISprite sprite, string spriteName, bool makePixelPerfect = true)
	{
		if (null == sprite) return;

		UIAtlas atlas = Singleton<AtlasManager>._Instance.GetAtlas(atlasName);
		if (null != atlas)
			sprite.atlas = atlas;

		NGUISpriteChange(sprite, spriteName, makePixelPerfect);
	}

	/// 재생했으면 true
	public static bool PlayTween(UITweener tween)
	{
		if (null == tween) return false;

		tween.ResetToBeginning();
		tween.PlayForward();
		return true;
	}

	/// 주어진 폭으로 count 개를 가운데 정렬한 x 위치 목록.
	public static List<float> GetPositionCenterSort(float width, int count)
	{
		List<float> list = new List<float>();
		float start = -width * (count - 1) * 0.5f;
		for (int i = 0; i < count; ++i)
			list.Add(start + width * i);
		return list;
	}

	public static float CalcSlideValue(float current, float max)
	{
		if (max <= 0f) return 0f;
		return Mathf.Clamp01(current / max);
	}

	public static Vector3 GetCamToCamMovePosition(Camera fromCam, Vector3 position, Camera toCam)
	{
		Vector3 viewPos = fromCam.WorldToViewportPoint(position);
		Vector3 result = toCam.ViewportToWorldPoint(viewPos);
		result.z = 0f;
		return result;
	}
	#endregion

	#region Color
	public static Color GetColorRGBA(int r, int g, int b, float a)
	{
		return new Color(r / 255f, g / 255f, b / 255f, a);
	}

	/// "RRGGBB" 또는 "RRGGBBAA"
	public static Color HexToColorRGBA(string hex)
	{
		hex = hex.TrimStart('#');
		byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
		byte a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : (byte)255;
		return new Color32(r, g, b, a);
	}

	public static Color HexToColor(string hex)
	{
		Color color = HexToColorRGBA(hex);
		color.a = 1f;
		return color;
	}

	public static string ColorToHex(Color color)
	{
		Color32 c = color;
		return string.Format("{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
	}
	#endregion

	#region Number / Text
	public static string SetCommaString(this int value)
	{
		return value.ToString("#,##0");
	}

	public static string SetCommaString(this long value)
	{
		return value.ToString("#,##0");
	}

	public static string SetCommaString(this float value)
	{
		return value.ToString("#,##0.##");
	}

	public static string SetCommaString(this double value)
	{
		return value.ToString("#,##0.##");
	}

	/// 할인율 표기 (예: 30 -> "30%")
	public static string SetSalePercentString(float percent)
	{
		return string.Format("{0}%", percent);
	}

	public static string GetFloatStringFormat()
	{
		return "{0:0.##}";
	}

	public static string GetFloatStringFormatAddTypeSample()
	{
		return "(+{0:0.##})";
	}

	public static float GetPercent(float current, float max)
	{
		if (max == 0f) return 0f;
		return current / max * 100f;
	}

	/// value 의 percent %
	public static float GetPercentValue(float value, float percent)
	{
		return value * percent * 0.01f;
	}

	public static int RountToIntUp(float value)
	{
		return Mathf.CeilToInt(value);
	}

	public static float Round(float value, int digits)
	{
		return (float)Math.Round(value, digits);
	}

	public static string GetRound(float value, float digits)
	{
		return Math.Round(value, (int)digits).ToString();
	}

	public static double FloatToDouble(float value)
	{
		return double.Parse(value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
	}

	public static int ConvertToInt(string value)
	{
		int result;
		return int.TryParse(value, out result) ? result : 0;
	}

	public static char IntToChar(int value)
	{
		return (char)('A' + value);
	}

	public static T ParseEnum<T>(string value)
	{
		return (T)Enum.Parse(typeof(T), value, true);
	}

	public static T GetProperty<T>(object target, string name)
	{
		var prop = target.GetType().GetProperty(name);
		if (null != prop) return (T)prop.GetValue(target, null);

		var field = target.GetType().GetField(name);
		return null != field ? (T)field.GetValue(target) : default(T);
	}

	public static void ShuffleList<T>(List<T> list)
	{
		ExtensionMethods.GameObjectEx.ShuffleList(list);
	}

	public static string ToFileSize(long size)
	{
		if (size >= 1024 * 1024)
			return string.Format("{0:0.##}MB", size / (1024f * 1024f));
		if (size >= 1024)
			return string.Format("{0:0.##}KB", size / 1024f);
		return string.Format("{0}B", size);
	}

	public static string ToTitleCase(string text)
	{
		return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text.ToLower());
	}

	/// 공백 문자(SpaceSeparator) 제거
	public static string CleanText(string text)
	{
		StringBuilder sb = new StringBuilder();
		foreach (char c in text)
		{
			if (char.GetUnicodeCategory(c) != UnicodeCategory.SpaceSeparator)
				sb.Append(c);
		}
		return sb.ToString();
	}

	public static string CleanForJSON(string text)
	{
		if (string.IsNullOrEmpty(text)) return string.Empty;

		return text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
	}

	/// 특수문자가 들어있으면 true
	public static bool CheckSpecialText(string text)
	{
		return Regex.IsMatch(text, @"[^0-9a-zA-Z가-힣ㄱ-ㅎㅏ-ㅣ\u4e00-\u9fff\u3040-\u30ff]");
	}

	/// 길이(minLength~maxLength)와 특수문자 검사. 맞으면 true, 틀리면 안내 팝업.
	public static bool CheckInputTextRule(string text, int minLength, int maxLength, string fieldName)
	{
		if (string.IsNullOrEmpty(text) || text.Length < minLength || text.Length > maxLength || CheckSpecialText(text))
		{
			CreateDialoguePopInstance(DataString.GetUIString(string.Format("{0}_Rule_Error", fieldName)));
			return false;
		}
		return true;
	}

	/// UTF8 바이트 기준으로 잘라낸다 (문자 중간에서 자르지 않음).
	public static string SafeSubstringInByte(string text, int maxByte)
	{
		if (string.IsNullOrEmpty(text)) return text;

		int bytes = 0;
		for (int i = 0; i < text.Length; ++i)
		{
			bytes += Encoding.UTF8.GetByteCount(text[i].ToString());
			if (bytes > maxByte) return text.Substring(0, i);
		}
		return text;
	}

	public static bool IsURL(string url)
	{
		Uri uri;
		return !string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https");
	}

	public static bool IsValidWithEmailPassword(string email, string password)
	{
		return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$") && !string.IsNullOrEmpty(password);
	}

	/// 채팅 명령 "{cmd:value}"
	public static string MakeChatCmdText(string cmd, int value)
	{
		return string.Format("{{{0}:{1}}}", cmd, value);
	}

	/// MakeChatCmdText 로 만든 명령의 값, 없으면 -1
	public static int GetCommandValue(string text, string cmd)
	{
		if (string.IsNullOrEmpty(text)) return -1;

		Match m = Regex.Match(text, "\\{" + Regex.Escape(cmd) + ":(-?\\d+)\\}");
		return m.Success ? int.Parse(m.Groups[1].Value) : -1;
	}
	#endregion

	#region Math
	public static bool V3Equal(Vector3 a, Vector3 b)
	{
		return Vector3.SqrMagnitude(a - b) < 0.0001f;
	}

	public static bool AlmostEquals(float a, float b, float precision)
	{
		return Mathf.Abs(a - b) <= precision;
	}

	public static float CalcSubtractHighLow(float a, float b)
	{
		return Mathf.Max(a, b) - Mathf.Min(a, b);
	}

	public static float CalculateAngleBetweenTwoVector(Vector3 from, Vector3 to)
	{
		Vector3 dir = to - from;
		return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
	}

	/// iTween 가속 종류의 곡선: 이름의 In 곡선에서 Out(뒤집기)과 InOut(반씩 이어 붙이기)을 만든다
	public static EasingFunction GetEasingFunction(iTween.EaseType type)
	{
		string name = type.ToString();
		string curve = name.Replace("easeInOut", "").Replace("easeIn", "").Replace("easeOut", "");
		if (name.StartsWith("easeInOut"))
			return (start, end, value) => start + (end - start) * (value < 0.5f ? EaseIn(curve, 2f * value) * 0.5f : 1f - EaseIn(curve, 2f - 2f * value) * 0.5f);
		if (name.StartsWith("easeOut"))
			return (start, end, value) => start + (end - start) * (1f - EaseIn(curve, 1f - value));
		return (start, end, value) => start + (end - start) * EaseIn(curve, value);
	}

	/// 0~1 의 t 에 대한 In 곡선 값 (linear, spring, punch 는 그 곡선 그대로)
	static float EaseIn(string curve, float t)
	{
		switch (curve)
		{
			case "Quad": return t * t;
			case "Cubic": return t * t * t;
			case "Quart": return t * t * t * t;
			case "Quint": return t * t * t * t * t;
			case "Sine": return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case "Expo": return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case "Circ": return 1f - Mathf.Sqrt(1f - t * t);
			case "Back": return t * t * (2.70158f * t - 1.70158f);
			case "Elastic": return t <= 0f || t >= 1f ? t : -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * 2f * Mathf.PI / 0.3f);
			case "Bounce": return 1f - BounceOut(1f - t);
			// 끝값을 넘었다가 잦아들며 끝값에 선다
			case "spring": return 1f - Mathf.Pow(1f - t, 2.2f) * Mathf.Cos(t * Mathf.PI * (0.5f + 2.5f * t * t * t));
			// 끝값 쪽으로 튀었다가 흔들리며 시작값으로 돌아온다
			case "punch": return (1f - t) * Mathf.Sin(t * Mathf.PI * 3f);
		}
		return t;
	}

	/// 바닥에 세 번 튀고 서는 Out 곡선
	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// 박스 영역(앞쪽 rangeX, 위아래 rangeY) 안의 콜라이더를 results 에 담고 수를 돌려준다.
	public static int OverlapAreaNonAlloc(Vector3 position, float directionX, float rangeX, float rangeY, bool front, ref Collider2D[] results, int layerMask)
	{
		float back = front ? 0f : rangeX;
		Vector2 a = new Vector2(position.x - back * directionX, position.y - rangeY * 0.5f);
		Vector2 b = new Vector2(position.x + rangeX * directionX, position.y + rangeY * 0.5f);
		return Physics2D.OverlapAreaNonAlloc(a, b, results, layerMask);
	}

	public static int OverlapAreaNonAlloc(Vector3 position, Vector2 range, ref Collider2D[] results, int layerMask)
	{
		Vector2 a = new Vector2(position.x - range.x, position.y - range.y);
		Vector2 b = new Vector2(position.x + range.x, position.y + range.y);
		return Physics2D.OverlapAreaNonAlloc(a, b, results, layerMask);
	}
	#endregion

	#region Texture
	public static Texture2D ScaleTexture(Texture2D source, int width, int height)
	{
		Texture2D result = new Texture2D(width, height, source.format, false);
		for (int y = 0; y < height; ++y)
		{
			for (int x = 0; x < width; ++x)
				result.SetPixel(x, y, source.GetPixelBilinear((float)x / width, (float)y / height));
		}
		result.Apply();
		return result;
	}

	public static void SetSubMeshTexture(Transform target, Texture2D texture)
	{
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>(true))
		{
			if (null != r.material)
				r.material.mainTexture = texture;
		}
	}
	#endregion

	#region Application
	public static void SetupResolution(int width, int height)
	{
		Screen.SetResolution(width, height, true);
	}

	private static int _targetFrameRate = 30;
	private static int _vSyncCount = 0;
	private static int _batteryTargetFrameRate = 30;
	private static int _batteryVSyncCount = 0;

	public static void SetFrameRateInfo(int targetFrameRate, int vSyncCount, int batteryTargetFrameRate, int batteryVSyncCount)
	{
		_targetFrameRate = targetFrameRate;
		_vSyncCount = vSyncCount;
		_batteryTargetFrameRate = batteryTargetFrameRate;
		_batteryVSyncCount = batteryVSyncCount;
	}

	/// 배터리 절약 옵션이면 절약용 값으로.
	public static void SetupFrameRate()
	{
		if (PlayerPrefsKey.GetPrefsKey(ePrefsKey.Game_SaveBattery, false))
			SetupFrameRate(_batteryTargetFrameRate, _batteryVSyncCount);
		else
			SetupFrameRate(_targetFrameRate, _vSyncCount);
	}

	public static void SetupFrameRate(int targetFrameRate, int vSyncCount)
	{
		QualitySettings.vSyncCount = vSyncCount;
		Application.targetFrameRate = targetFrameRate;
	}

	public static void ExitProgrgram()
	{
		Application.Quit();
	}

	private static float _lastButtonTime = -1f;
	private const float BUTTON_COOL_TIME = 0.5f;

	/// 연타 방지. 쿨타임이 지났으면 true.
	public static bool CheckButtonCoolTime()
	{
		if (_lastButtonTime >= 0f && Time.realtimeSinceStartup - _lastButtonTime < BUTTON_COOL_TIME)
			return false;

		_lastButtonTime = Time.realtimeSinceStartup;
		return true;
	}

	public static string GetUUID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
	#endregion
}
