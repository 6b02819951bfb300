/*
 * Reacts when a 2D collider enters this field object's trigger by finding the NetworkPlayer behind
 * the collider. It looks first on the actor of a DamageCollisionBridge, then on the collider
 * itself. If that player's unit is locally owned, it posts a CN_GetFieldObject packet naming the
 * player and this object.
 */
namespace PVP
{
    using UnityEngine;
    using Share.Packet.NGame.NBattle.NMap;

    public class NetworkFieldObject : NetworkObject
    {
        public NetworkFieldObject ()
        {
        }

        void OnTriggerEnter2D (Collider2D other)
        {
            var damageCollisionBridge = other.GetComponent<DamageCollisionBridge> ();
            //마스터를 가져와서 NetPlayer를 가져오는 것.
            var netPlayer = default (NetworkPlayer);
            if (null != damageCollisionBridge) {
                var actor = damageCollisionBridge.GetActor ();
                netPlayer = actor.GetComponent<NetworkPlayer> ();
                if (null == netPlayer) {
                    netPlayer = other.GetComponent<NetworkPlayer> ();
                }
            } else {
                netPlayer = other.GetComponent<NetworkPlayer> ();
            }
            // Only the client that owns the touching player reports the contact, because every
            // other client sees _isMine as false for that unit.
            if (null != netPlayer && netPlayer._Unit._isMine) {
                CN_GetFieldObject ((ushort)netPlayer._UID, (ushort)_UID);
            }
        }

        void CN_GetFieldObject (ushort uID, ushort objectUID)
        {
            var data = new CN_GetFieldObject ();
            data.wUID = uID;
            data.wObjectUID = objectUID;
            data.Build ();
            _Communicator.Post (data);
        }
    }
}
