/*
 * Enumerations for input triggers and playback options; Direction and DisableCondition both use
 * -1, 0 and 1, so their integer values act as signs.
 */
namespace AnimationOrTween {
public enum Trigger {
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}

public enum Direction {
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

public enum EnableCondition {
	DoNothing,
	EnableThenPlay,
	IgnoreDisabledState,
}

public enum DisableCondition {
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
} // namespace AnimationOrTween
