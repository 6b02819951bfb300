/*
 * Builds a store purchase popup by hand from bare objects, fills it through SetStoreItemPopYesNo,
 * clicks the yes button by message and checks the answer, the popup's removal and every label's
 * text.
 */
using UnityEngine;
using Xunit;

// The game's dialogue popups, set up and clicked through their own controls as the prefab wires them.
public class PopupTests
{
	[Fact]
	public void StorePurchaseConfirmationShowsTheCostAndAnswersYesThenCloses()
	{
		GameObject go = new GameObject("Dialogue_StoreItem");
		UIPopupControlItem pop = go.AddComponent<UIPopupControlItem>();
		// Children are parented with worldPositionStays false, so each control keeps its local
		// placement under the popup.
		GameObject Child(string name, GameObject parent) { GameObject c = new GameObject(name); c.transform.SetParent(parent.transform, false); return c; }
		GameObject yes = Child("Btn_Yes", go), no = Child("Btn_No", go);
		// The buttons reach BtnYes and BtnNo by method name, so renaming those methods silently
		// breaks the clicks.
		yes.AddComponent<UIButton>().onClick.Add(new EventDelegate(pop, "BtnYes"));
		no.AddComponent<UIButton>().onClick.Add(new EventDelegate(pop, "BtnNo"));
		pop._btnObjectList.AddRange(new[] { yes, no });
		pop._Label_Yes = Child("Label", yes).AddComponent<UILabel>();
		pop._Label_No = Child("Label", no).AddComponent<UILabel>();
		pop._Label_Context = Child("Context", go).AddComponent<UILabel>();
		pop._title = Child("Title", go).AddComponent<UILabel>();
		pop._itemName = Child("ItemName", go).AddComponent<UILabel>();
		pop._cost = Child("Cost", go).AddComponent<UILabel>();
		pop._costType = Child("CostType", go).AddComponent<UISprite>();

		bool? answer = null;
		pop.SetStoreItemPopYesNo("Buy", "Buy this item?", "Gem x10", (int)eItem_Type_Idx.Cash_Free, 1000, "OK", "Cancel", ok => answer = ok, true);
		FrameLoop.Step();
		yes.SendMessage("OnClick");
		FrameLoop.Step();

		Assert.True(answer);
		// A destroyed Unity object compares equal to null, which only holds after the frame step
		// that follows the click.
		Assert.True(go == null);
		// The cost of 1000 comes back with a thousands separator, as 1,000.
		Assert.Equal(new[] { "Buy", "Buy this item?", "Gem x10", "1,000", "OK", "Cancel" },
			new[] { pop._title.text, pop._Label_Context.text, pop._itemName.text, pop._cost.text, pop._Label_Yes.text, pop._Label_No.text });
	}
}
