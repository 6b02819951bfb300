using UnityEngine;

/// <summary>
/// A full-screen UI root (loading screens) that BLLoadingUtils moves under the UI parent.
/// </summary>
public class UIScreen : MonoBehaviour
{
}
