/*
 * Component whose only state is an inspector-assigned array of mob placers.
 */
using UnityEngine;

public class MobPlacerController : MonoBehaviour
{
    public BLMobPlacer[] _mobPlacers;
}
