/// <summary>
/// The view mode that decides which version of each animal is shown.
/// </summary>
public enum NatureViewMode
{
	OverView,
	ZoomView
}
