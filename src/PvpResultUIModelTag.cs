/*
 * View for the tag result that adds only win and lose banners.
 */
using UnityEngine;

public class PVPResultUIModelTag : PVPResultUIModelBase
{
    public GameObject _win;
    public GameObject _lose;
}
