/*
 * Exposes Model.Stage_Reward_Item under DataForm without adding any members.
 */
namespace DataForm
{
    public class Stage_Reward_Item : Model.Stage_Reward_Item
    {

    }
}
