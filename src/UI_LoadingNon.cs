/*
 * Loading view with no content, and its Setup does nothing.
 */
using DataTable;
using UnityEngine;

public class UI_LoadingNon : UI_Loading
{
	public override void Setup()
	{
	}
}
