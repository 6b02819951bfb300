/*
 * Stores which invite lobby tab this object stands for.
 */
using UnityEngine;

public class PVPTabInviteType : MonoBehaviour
{
	public eInviteLobbyTabType _type;
}
