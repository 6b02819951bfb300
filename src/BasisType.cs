public static class BasisType
{
    /// <summary>
    /// Event index of the charge offers that are shown in their event popup and not in the shop.
    /// </summary>
    public enum eEvent_ChargePopup_Index
    {
        Content = EventSystem.eventPopType.DailyCharge,
    }
}
