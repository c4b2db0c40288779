/// <summary>
/// GroundTool with Sign -1, opposite to RaiseTool, and the dig select sound.
/// </summary>
public class DigTool : GroundTool
{
	protected override float Sign { get { return -1f; } }

	public override SAEffect SelectEffect { get { return AudioHub.Instance.SelectDig; } }
}
