/*
 * Delegate type for a scenario command handler that receives one Scenario_Event_Main value.
 */
namespace Scenario
{
    #region Command

    internal delegate void CommandFunc(DataForm.Scenario_Event_Main data);
    #endregion
}
