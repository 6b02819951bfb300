/*
 * Lazily created singleton that holds one FriendSystem, aimed at the real server's address on
 * first access, plus a list of auth indices already taken from the recommendations.
 * GetRecommandList filters the system's recommendations against that list, which UseRecommendUser
 * grows and ClearUseList empties.
 */
using System.Collections.Generic;
using Network;
using PacketModel;

public class FriendControll
{
    private static FriendControll _instance;

    private FriendSystem _friendSystem;
    private List<long> _alreadyUseRecommendList = new List<long>();

    public static FriendControll _Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FriendControll();
            }
            return _instance;
        }
    }

    public FriendSystem _FriendSystem
    {
        get
        {
            if (_friendSystem == null)
            {
                _friendSystem = new FriendSystem();
                _friendSystem._Address = ServerControl._RealServer._Address;
            }

            return _friendSystem;
        }
    }

    public List<FriendRecommList> GetRecommandList()
    {
        List<FriendRecommList> _arr = new List<FriendRecommList>();

        // Reads the field, not the _FriendSystem property, so the property must have been accessed
        // first; the system's own list is left unchanged.
        foreach (var item in _friendSystem._FriendRecommandList)
        {
            if (!_alreadyUseRecommendList.Contains(item.auth_idx))
                _arr.Add(item);
        }

        return _arr;
    }

    public void UseRecommendUser(long authIdx)
    {
        if (!_alreadyUseRecommendList.Contains(authIdx))
            _alreadyUseRecommendList.Add(authIdx);
    }

    public void ClearUseList()
    {
        _alreadyUseRecommendList.Clear();
    }
}
