/// <summary>
/// The touch phases: press, move and release.
/// </summary>
public enum STTouchState
{
	Press,
	Move,
	Release
}
