/*
 * Flashes a unit's renderers by setting hit, gray or color shader properties, then undoes each one
 * after a delay. Init must run after Awake and before any Setup call, because it collects the
 * renderers that every write loops over. Each Setup method writes one shared MaterialPropertyBlock
 * to all renderers and schedules its restore with Invoke. The color path first saves each
 * material's current color, so RestoreColor can put it back or use the team color instead.
 */
using UnityEngine;

public class DamageColor : MonoBehaviour
{
    private static readonly string _hitPropertyName = "_Hit";
    private static readonly string _grayPropertyName = "_Gray";
    private static readonly string _colorPropertyName = "_Color";
    /// <summary>
    /// One block is reused for every write and cleared before each use, so it only ever carries the
    /// single property just set.
    /// </summary>
    private MaterialPropertyBlock _mpb = null;
    
    private Unit _Owner { get; set; }
    private SkeletonAnimation _SkeletonAnimation { get; set; }
    private Renderer[] _Renderers { get; set; }
    private Color32[] _RestoreColors { get; set; }
    private string _RestoreColorPropertyName { get; set; }
    public Color32 _TeamColor { get; set; }
    public bool _IsRestoreByTeamColor { get; set; }
    private bool _IsRestoreColor { get; set; }

    private void Awake()
    {
        _mpb = new MaterialPropertyBlock();
    }
    
	public void Init(Unit owner)
    {
        _Owner = owner;
        _SkeletonAnimation = owner.GetComponentInChildren<SkeletonAnimation>();
        _Renderers = owner._AniControl.GetAllRenderer();
        _RestoreColors = new Color32[_Renderers.Length];
        _TeamColor = Color.white;
        _IsRestoreByTeamColor = false;
        _IsRestoreColor = false;
    }

    public void SetupHit(float alphaValue, float time)
    {
        SetFloatProperty(_hitPropertyName, alphaValue);
        // Invoke finds the restore method by its name string, so renaming RestoreHitValue or
        // RestoreGrayValue gives no compile error.
        Invoke("RestoreHitValue", time);
    }

    public void SetupGray(float value, float time)
    {
        SetFloatProperty(_grayPropertyName, value);
        Invoke("RestoreGrayValue", time);
    }

    public void SetupColor(Color32 color, float time, bool teamColorFlag = false)
    {
        SetupColorProperty(_colorPropertyName, color, true);
        Invoke("RestoreColor", time);
        // A later call without the flag switches the restore back to the saved colors instead of
        // the team color.
        _IsRestoreByTeamColor = teamColorFlag;
        if (teamColorFlag)
        {
            _TeamColor = color;
        }
        _IsRestoreColor = true;
    }
    
    private void SetupColorProperty(string propertyName, Color32 value, bool backup = false)
    {
        if (backup)
        {
            _RestoreColorPropertyName = propertyName;
            BackupColor(propertyName);
        }
        // Renderer.SetPropertyBlock replaces the whole block, so setting a color also drops any
        // hit or gray value still pending on the renderers.
        _mpb.Clear();
        _mpb.SetColor(propertyName, value);
        SetPropertyBlock(_mpb);
    }

    private void BackupColor(string propertyName)
    {
        for (int i = 0; i < _Renderers.Length; ++i)
        {
            // The ref writes straight into the array slot, and reading .material gives each
            // renderer its own material instance.
            ref Color32 displayValue = ref _RestoreColors[i];
            displayValue = _Renderers[i].material.GetColor(propertyName);
        }
    }

    private void RestoreColor()
    {
        // RestoreHitValue also calls this method, so the flag prevents a second restore when both
        // timers fire after one SetupColor.
        if (!_IsRestoreColor)
        {
            return;
        }
        _IsRestoreColor = false;

        for (int i = 0; i < _Renderers.Length; ++i)
        {
            Color32 displayValue = !_IsRestoreByTeamColor ? _RestoreColors[i] : _TeamColor;
            // Writes the restore value to the material, which outlasts later blocks, and to the block,
            // replacing the flash colour set by SetupColor.
            _Renderers[i].material.SetColor(_RestoreColorPropertyName, displayValue);
            _mpb.Clear();
            _mpb.SetColor(_RestoreColorPropertyName, displayValue);
            _Renderers[i].SetPropertyBlock(_mpb);
        }
        _RestoreColorPropertyName = string.Empty;
    }

    private void SetFloatProperty(string propertyName, float value)
    {
        _mpb.Clear();
        _mpb.SetFloat(propertyName, value);
        SetPropertyBlock(_mpb);
    }

    private void RestoreHitValue()
    {
        RestoreFloatValue(_hitPropertyName);
        // A hit restore also ends any pending color flash early, before the color's own timer
        // fires.
        RestoreColor();
    }

    private void RestoreGrayValue()
    {
        RestoreFloatValue(_grayPropertyName);
    }

    private void RestoreFloatValue(string propertyName)
    {
        SetFloatProperty(propertyName, 0f);
    }

    private void SetPropertyBlock(MaterialPropertyBlock mpb)
    {
        for (int i = 0; i < _Renderers.Length; ++i)
        {
            _Renderers[i].SetPropertyBlock(mpb);
        }
    }
}
