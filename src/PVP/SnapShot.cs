/*
 * Buffers timestamped position, state and direction samples, newest at index 0, and replays them
 * 0.2 time units behind the caller's clock. Samples enter through the public AddBufferState. Each
 * Update call finds the two samples around the delayed time and passes both positions, a blend
 * factor, and the chosen sample's state and direction to the caller's delegates. Clear empties the
 * buffer logically but keeps the sample objects.
 */
using System;
using UnityEngine;
using System.Linq;

namespace PVP
{
	public class SnapShot
	{
        public class NetworkState
        {
            public eUnitStateType _state;
            public eUnitDir _direction;
            public Vector2 _position;
            public double _timeStamp;

            public NetworkState(Vector2 pos, double time, eUnitStateType state, eUnitDir dir)
            {
                this._state = state;
                this._position = pos;
                this._timeStamp = time;
                this._direction = dir;
            }

            public void Clear()
            {
                _state = eUnitStateType.none;
                _position = Vector2.zero;
                _timeStamp = 0;
                _direction = eUnitDir.none;
            }
        };
        public delegate bool UpdateDelegate(Vector2 l, Vector2 r, float t, eUnitStateType state);

        /// <summary>
        /// Replay delay in timestamp units, that is, ticks multiplied by 0.001.
        /// </summary>
        const float _InterpolationBackTime = 0.2f;
		const int _buffMax = 20;

		int _stateCount;
		NetworkState[] _stateBuffer = new NetworkState[_buffMax];

		public SnapShot()
		{
		}

        /// <summary>
        /// Scales the raw integers by 0.001, so x = 1500 becomes 1.5 and tick 12000 becomes
        /// timestamp 12.0.
        /// </summary>
        public void AddBufferState(int x, int y, uint tick, sbyte dir, eUnitStateType eType)
        {
            AddBufferState(new NetworkState(
                new Vector2(x * 0.001f, y * 0.001f),
                tick * 0.001f,
                eType,
                (eUnitDir)dir
            ));
        }
        /// <summary>
        /// Shifts every slot one place back, dropping the last one, then stores the sample at index
        /// 0 and caps the count at 20. Timestamps are never sorted, and Update's search assumes
        /// they fall as the index rises.
        /// </summary>
        void AddBufferState(NetworkState state)
		{
			// 버퍼 뒤로 밀기.
			for (int i = _stateBuffer.Length - 1; i > 0; i--)
			{
				_stateBuffer[i] = _stateBuffer[i - 1];
			}

			// 버퍼 추가.
			_stateBuffer[0] = state;

			// 카운트 수정.
			_stateCount = Mathf.Min(_stateCount + 1, _stateBuffer.Length);
		}
        bool IsEqual(NetworkState a, NetworkState b)
        {
            return    (a._position == b._position)
                   && (a._state == b._state)
                   && (a._direction == b._direction);
        }

        /// <summary>
        /// Zeroes the allocated entries in place; with the count at 0, Update returns at once until
        /// a new sample arrives.
        /// </summary>
        public void Clear()
		{
			_stateCount = 0;
			for (int i = 0; i < _stateBuffer.Length; i++)
			{
                if (_stateBuffer[i] != null)
                {
                    _stateBuffer[i].Clear();
                }
            }
		}

        public void Update(UpdateDelegate funcUpdatePotion, System.Action<eUnitDir> funcSetDirection, double currentTime)
        {
            if (_stateCount == 0)
            {
                return;
            }

            double interpolatedTime = currentTime - _InterpolationBackTime;
            var lastState = _stateBuffer[0];
            // When the newest sample is at or before the delayed time, nothing is applied, so
            // there is no extrapolation past the last sample.
            if (lastState._timeStamp > interpolatedTime)
            {
	            for (int i = 0; i < _stateCount; i++)
	            {
                    // Takes the first sample at or before the delayed time, or else the oldest
                    // one. Example: time 10.0 gives 9.8; with stamps 10.0, 9.9, 9.75 the scan
                    // stops at i = 2, so lhs = 9.75, rhs = 9.9 and t = 0.05 / 0.15 ≈ 0.33.
                    if (_stateBuffer[i]._timeStamp <= interpolatedTime || i == (_stateCount - 1))
                    {
                        // 도착 통보
                        var lhs = _stateBuffer[i];
                        var rhs = _stateBuffer[Mathf.Max(i - 1, 0)];

                        var length = rhs._timeStamp - lhs._timeStamp;
                        var t = 0.0f;
                        // With a single buffered sample, lhs and rhs are the same object, so the
                        // gap is 0 and t stays 0.
                        if (length > 0.0001)
                        {
                            t = (float)((interpolatedTime - lhs._timeStamp) / length);
                        }

                        // rhs를 적용할지 여부
                        var applyrhs = IsrRValueApplyState(lhs, rhs, t);
                        var newstState = applyrhs ? rhs : lhs;

                        funcSetDirection(newstState._direction);
                        var bMovnigPositionSet = funcUpdatePotion(lhs._position, rhs._position, t, newstState._state);

                        // 도착 통보를 전달하기 수행 후 한번 더 전달 하지 않음
                        if (bMovnigPositionSet && Unit.IsAttackState(newstState._state))
                        {
                            // Clearing the state on the buffered object stops the same
                            // attack from being reported again on the next frame.
                            var egvevaluateState = applyrhs ? rhs : lhs;
                            egvevaluateState._state = eUnitStateType.none;
                        }
                        break;
                    }
	            }
            }
        }

        NetworkState GetApplyState(NetworkState lhs, NetworkState rhs, float t)
        {
            return IsrRValueApplyState(lhs, rhs, t) ? rhs : lhs;
        }
        /// <summary>
        /// The newer sample's state wins only when t is strictly above 0.8; at t = 0.33 or exactly
        /// 0.8 the older sample is used.
        /// </summary>
        bool IsrRValueApplyState(NetworkState lhs, NetworkState rhs, float t)
        {
            const float MIN = 0.8f;
            return t > MIN;
        }
    }
}
