/*
 * Tags a scramble ranking tab object with the tab type it represents.
 */
using UnityEngine;

public class GuildBnousRankingScrambleTabModel : MonoBehaviour
{
    public eGuildBnousScrambleRankingTab _tabType;
}
