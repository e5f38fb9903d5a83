using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Play direction; Toggle turns around whatever direction was used last.
/// </summary>
public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// What to do with a disabled target when playback is asked for.
/// </summary>
public enum EnableCondition
{
	DoNothing,
	EnableThenPlay,
	IgnoreDisabledState,
}

/// <summary>
/// Disable condition determines how the script will disable the active animation once its animation is finished playing.
/// </summary>

public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
