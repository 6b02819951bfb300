/*
 * Byte-backed option enums for the stats monitor: mode, screen alignment, style, theme, render
 * mode and an internal view invalidation kind.
 */
namespace StatsMonitor
{
    public enum SMMode : byte
    {
        Active,
        Inactive,
        Passive
    }

    public enum SMAlignment : byte
    {
        /// <summary>
        /// Alignments run clockwise around the screen edge, starting at the upper left corner.
        /// </summary>
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleRight,
        LowerRight,
        LowerCenter,
        LowerLeft,
        MiddleLeft,
    }
	
    public enum SMStyle : byte
    {
        Minimal,
        StatsOnly,
        Standard,
        Full
    }

    public enum SMTheme : byte
    {
        Default,
        Plain,
        Opaque,
        Oblique
    }

	public enum SMRenderMode : byte
	{
		Overlay,
		Camera,
	}

    enum SMViewInvalidationType : byte
    {
        All,
        Style,
        Layout,
    }
}
