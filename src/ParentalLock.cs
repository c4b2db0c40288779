/// <summary>
/// The grown-ups' lock; visible tells everyone whether it is showing.
/// </summary>
public class ParentalLock : PopupMenu
{
	public static bool visible;

	public override void Show()
	{
		base.Show();
		visible = Visible;
	}

	public override void Hide()
	{
		base.Hide();
		visible = Visible;
	}
}
