/*
 * Keeps the network objects of a match in one dictionary keyed by UID. Packet handlers can look an
 * object up by the ushort UID carried in packets, which widens to the uint key. Other code can
 * list every object, or only those whose unit has a given type. An object is visible to Find and
 * FindUnits only after Add.
 */
namespace PVP
{
    using System.Collections.Generic;
    using System.Linq;

    public class NetObjectManager
    {
        private Dictionary<uint, NetworkObject> _objects = new Dictionary<uint, NetworkObject> ();

        public NetObjectManager ()
        {
        }

        public void Add (NetworkObject obj)
        {
            // Dictionary.Add throws if an object with the same _UID is already stored, so an old
            // entry must be removed before its UID is registered again.
            _objects.Add (obj._UID, obj); 
        }

        public bool ContainsKey (ushort uID)
        {
            return _objects.ContainsKey (uID);
        }

        public NetworkObject Find (ushort uID)
        {
            NetworkObject netObj;
            if (_objects.TryGetValue (uID, out netObj)) {
                return netObj;
            }
            return null;
        }

        public void Remove (ushort uID)
        {
            _objects.Remove (uID); 
        }

        public void Clear ()
        {
            _objects.Clear ();
        }

        public List<NetworkObject> FindUnits (eUnitType type)
        {
            var findUnits = new List<NetworkObject> ();
            foreach (var obj in _objects.Values) {
                if (type == obj._Unit._UnitType) { 
                    findUnits.Add (obj);
                }
            }
            return findUnits;
        }

        public List<NetworkObject> GetUnits ()
        {
            return _objects.Values.ToList ();
        }
    }
}
