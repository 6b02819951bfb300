using System.Collections;

namespace Common
{
    /// <summary>
    /// A coroutine that starts when it is made (on TaskManager's behaviour) and can be paused,
    /// resumed and stopped from outside.
    /// </summary>
    public class Task
    {
        IEnumerator _routine;
        bool _running;
        bool _paused;

        public Task(IEnumerator routine)
        {
            _routine = routine;
            _running = true;
            TaskManager.Run(Play());
        }

        public void Stop()
        {
            _running = false;
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Unpause()
        {
            _paused = false;
        }

        IEnumerator Play()
        {
            while (_running)
            {
                if (_paused)
                {
                    yield return null;
                }
                else if (_routine != null && _routine.MoveNext())
                {
                    yield return _routine.Current;
                }
                else
                {
                    _running = false;
                }
            }
        }
    }
}
