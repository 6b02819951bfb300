/*
 * Tags a bonus ranking tab object with the tab type it represents.
 */
using UnityEngine;

public class GuildBnousRankingTabModel : MonoBehaviour
{
    public eGuildBnousRankingTab _tabType;
}
