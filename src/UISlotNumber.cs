/*
 * Marks a GameObject with the team slot it stands for.
 */
using UnityEngine;

public class UISlotNumber : MonoBehaviour
{
    public eTeamSlotName _slot;
}
