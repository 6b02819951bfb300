using System.Collections;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Runs Tasks on one behaviour that lives across scenes.
    /// </summary>
    public static class TaskManager
    {
        class TaskHost : MonoBehaviour
        {
        }

        static TaskHost _host;

        /// <summary>
        /// Waits the given seconds, then stops the task.
        /// </summary>
        public static IEnumerator TaskKiller(float time, Task task)
        {
            yield return new WaitForSeconds(time);
            task.Stop();
        }

        internal static void Run(IEnumerator routine)
        {
            if (_host == null)
            {
                GameObject go = new GameObject("TaskManager");
                Object.DontDestroyOnLoad(go);
                _host = go.AddComponent<TaskHost>();
            }
            _host.StartCoroutine(routine);
        }
    }
}
