/*
 * Shows a rank number and turns on the badge for rank 1, 2 or 3, or the generic badge above 3. A
 * rank of 0 or below shows no badge.
 */
using UnityEngine;

public class GuildBnousRankingNumberModel : MonoBehaviour
{
    public UILabel _ranking;
    public GameObject _number_one;
    public GameObject _number_two;
    public GameObject _number_three;
    public GameObject _number_other;

    public void Setup(int ranking)
    {
        _ranking.text = string.Format("{0}", ranking);

        _number_one.SetActive(ranking == 1);
        _number_two.SetActive(ranking == 2);
        _number_three.SetActive(ranking == 3);
        _number_other.SetActive(ranking > 3);
    }
}
