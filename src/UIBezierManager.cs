/*
 * Moves objects along curves with random control points and destroys each one when its time is up.
 * CreateBezierAndAutoDestory queues an entry. Update advances every entry by the frame's delta
 * time and places the object on the curve through an AnimationCurve. At the duration it runs the
 * callback, destroys the object and drops the entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBezierManager : MonoBehaviour {
    public class BezierMode {
        public BezierCurve _bezier;
        public GameObject _object;
        public float _elapsedTime;
        public float _duration;
        public AnimationCurve _curve;
        public Action _onFish;
    }

    List<BezierMode> _beziers = new List<BezierMode>();

    public void CreateBezierAndAutoDestory(GameObject target, Vector3 EndPosition, float range, float duration, AnimationCurve curve, Action onFinsh) {
        BezierMode bezier = new BezierMode {
            _bezier = new BezierCurve(GetRandomBezierArr(target.transform.position, EndPosition, range), this.transform.position),
            _object = target,
            _elapsedTime = 0f,
            _duration = duration,
            _curve = curve,
            _onFish = onFinsh,
        };

        _beziers.Add(bezier);
    }

    void Update() {
        // Walking backwards keeps the indices valid when a finished entry is removed during the
        // loop.
        for (int index = _beziers.Count - 1; index >= 0; index--) {
            BezierMode bezier = _beziers[index];
            IncreaseElapsedTime(bezier);

            if (IsElapsedTime(bezier)) {
                // The callback runs before the object is destroyed.
                CallBackRun(bezier);
                DestoryBezier(bezier);
                continue;
            }

            MoveTarget(bezier);
        }
    }

    void CallBackRun(BezierMode bezier) {
        if (bezier._onFish != null) {
            bezier._onFish();
        }
    }

    void MoveTarget(BezierMode bezier) {
        // The curve is sampled at elapsed seconds rather than a normalized 0 to 1 time, so its
        // time axis must span the duration.
        float percent = bezier._curve.Evaluate(bezier._elapsedTime);

        if (bezier._object != null) {
            bezier._object.transform.position = bezier._bezier.GetPoint(percent);
        }
    }

    void IncreaseElapsedTime(BezierMode bezier) {
        bezier._elapsedTime += Time.deltaTime;
    }

    void DestoryBezier(BezierMode bezier) {
        Destroy(bezier._object);
        _beziers.Remove(bezier);
    }

    bool IsElapsedTime(BezierMode bezier) {
        return bezier._elapsedTime >= bezier._duration;
    }

    Vector3[] GetRandomBezierArr(Vector3 startPosition, Vector3 EndPosition, float range) {
        // The control point near the start lies within range on x and y. The one near the end lies
        // within range on x, but its y runs only from range below the end up to the end. Both have
        // z = 0.
        Vector3[] orignalArr = new Vector3[] {
            startPosition,
            new Vector3(UnityEngine.Random.Range(startPosition.x - range, startPosition.x + range), UnityEngine.Random.Range(startPosition.y - range, startPosition.y + range), 0),
            new Vector3(UnityEngine.Random.Range(EndPosition.x - range, EndPosition.x + range), UnityEngine.Random.Range(EndPosition.y - range, EndPosition.y), 0),
            EndPosition
        };

        return orignalArr;
    }
}
