/// <summary>
/// The strip a tool bar view stands on.
/// </summary>
public class BottomBar : GuiElement
{
}
