/*
 * Tells an ease whether to shape the start of progress, the end, or both halves.
 */
using UnityEngine;

public enum EaseType
{
	EaseIn,
	EaseOut,
	EaseInOut
}
