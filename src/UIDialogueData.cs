/*
 * Holds the title, body and yes, no and confirm labels of a dialogue.
 */
using UnityEngine;

public class UIDialogueData : MonoBehaviour
{
	public UILabel _Label_Title;

	public UILabel _Label_Context;

	public UILabel _Label_Yes;

	public UILabel _Label_No;

	public UILabel _Label_Confirm;
}
