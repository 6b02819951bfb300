/*
 * Groups reusable network objects under an int id and hands back one whose GameObject is inactive,
 * so a caller can reuse an object instead of creating a new one.
 */
namespace PVP
{
    using System.Collections.Generic;

    public class NetObjectPool
    {
        private Dictionary<int, List<NetworkObject>> _objects = new Dictionary<int, List<NetworkObject>> ();

        public NetObjectPool ()
        {
        }

        public void Add (int id, NetworkObject obj)
        {
            if (_objects.ContainsKey (id)) {
                _objects [id].Add (obj);
            } else {
                var newList = new List<NetworkObject> ();
                newList.Add (obj);
                _objects.Add (id, newList);
            }
        }

        public NetworkObject GetObject (int id)
        {
            List<NetworkObject> pool;
            if (_objects.TryGetValue (id, out pool)) {
                // Returns the first inactive object in list order, or null when all are active; an
                // unknown id also yields null.
                return pool.Find (o => false == o.gameObject.activeInHierarchy);
            }
            return null;
        }
    }
}
