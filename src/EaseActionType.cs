using UnityEngine;

/// <summary>
/// EaseNormal tweens linearly; EaseNone skips the tween and jumps to the end state.
/// </summary>
public enum EaseActionType
{
	EaseNone,
	EaseNormal,
	EaseCubic,
	EaseExponential,
	EaseElastic
}
