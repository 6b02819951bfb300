/*
 * Keeps a pet object following its owner unit. Each BLUpdate call flips the pet to match the
 * owner's facing by changing the sign of its local X scale, then eases it toward a point offset
 * from the owner. SetScale and RestoreScale tween the pet's size over one second. While a tween
 * runs, _UpdateFlipFlag holds back facing changes from BLUpdate, and the tween's finish callback
 * turns them back on. Init must run before BLUpdate so the owner, animation control and original
 * scale are set.
 */
using UnityEngine;

public class BLUnitPetController : MonoBehaviour
{
    public Unit _Owner { get; private set; }
    public AnimationControl _Anim { get; private set; }
    private bool _IsTowardRight { get; set; }
    private Vector3 _OriginalScale { get; set; }
    /// <summary>
    /// Gates flips that are not forced; it stays false while a scale tween runs so a flip cannot
    /// fight the tween's target X.
    /// </summary>
    private bool _UpdateFlipFlag { get; set; }

    public float petOffsetY;
    public float _lerpValue = 5f;
    /// <summary>
    /// Multiplied by GetDirValue: with -70, an owner facing right gives dir -1 and an offset of
    /// +70, and an owner facing left gives -70.
    /// </summary>
    public float petOffsetX = -70f;

    public void SetRun(Unit petSummoner)
    {
        Init(petSummoner);
    }

    public void Init(Unit owner)
    {
        _Owner = owner;
        _Anim = GetComponent<AnimationControl>();
        _Anim.Init(null, this.gameObject);

        _OriginalScale = this.transform.localScale;
        _IsTowardRight = false;
        _UpdateFlipFlag = true;
    }
    
    public void BLUpdate( float dt )
    {
        if (_Owner == null)
            return;

        // 방향 플래그를 변경해서 방향 전환
        if (_Owner._IsTowardRight != _IsTowardRight)
            UpdateFlip();

        UpdatePos(dt);
    }

    void UpdateFlip(bool force = false)
    {
        if (_Owner._IsTowardRight == _IsTowardRight)
            return;

        if (force == false && _UpdateFlipFlag == false)
            return;

        _IsTowardRight = _Owner._IsTowardRight;

        // Keeps the magnitude of the current X scale and only sets its sign, e.g. 2 facing right
        // becomes -2, facing left stays 2.
        float scaleX = CalcScaleX(_IsTowardRight, this.transform.localScale.x, 1f);
        this.transform.localScale = new Vector3(scaleX, this.transform.localScale.y, this.transform.localScale.z);
    }

    void UpdatePos( float dt )
    {
        float dir = GetDirValue(_Owner._IsTowardRight);
        Vector3 offsetVec = new Vector3(this.petOffsetX * dir, this.petOffsetY, 0);
        // The two-argument Vector3 has z 0, so the pet's z is also eased toward 0 rather than the
        // owner's z.
        Vector3 destPos = new Vector3(_Owner.transform.position.x, _Owner.transform.position.y) + offsetVec;
        // Eases by a fraction _lerpValue * dt of the remaining gap, e.g. 5 * 0.02 = 0.1 per frame;
        // Vector3.Lerp clamps fractions above 1, so a long frame snaps to destPos.
        this.transform.position = Vector3.Lerp(this.transform.position, destPos, this._lerpValue * dt);
    }

    float GetDirValue(bool isTowardRight)
    {
        return isTowardRight ? -1 : 1;
    }

    float CalcScaleX(bool isTowardRight, float scale, float scaleSize)
    {
        float dirValue = GetDirValue(isTowardRight);
        float relativeScale = Mathf.Abs(scale) * dirValue;
        return relativeScale * scaleSize;
    }

    public void SetScale( float scaleSize )
    {
        // Forced flip first so the tween target uses the owner's current facing, then normal flips
        // are blocked until the tween finishes.
        UpdateFlip(true);
        _UpdateFlipFlag = false;

        float scaleX = CalcScaleX(_IsTowardRight, _OriginalScale.x, scaleSize);
        Vector3 to = new Vector3(scaleX, _OriginalScale.y * scaleSize, _OriginalScale.z);
        TweenScale ts = TweenScale.Begin(this.gameObject, 1f, to);
        ts.method = UITweener.Method.EaseOut;

        ts.SetOnFinished(() =>
        {
            _UpdateFlipFlag = true;
        });
    }

    public void RestoreScale()
    {
        UpdateFlip(true);
        _UpdateFlipFlag = false;

        float scaleSize = 1f;
        float scaleX = CalcScaleX(_IsTowardRight, _OriginalScale.x, scaleSize);
        Vector3 to = new Vector3(scaleX, _OriginalScale.y * scaleSize, _OriginalScale.z);
        TweenScale ts = TweenScale.Begin(this.gameObject, 1f, to);
        ts.method = UITweener.Method.EaseIn;

        ts.SetOnFinished(() =>
        {
            _UpdateFlipFlag = true;
            // Removes the finish callbacks from this tween once the flag is restored.
            ts.ClearOnFinished();
        });
    }
}
