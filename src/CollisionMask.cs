/// <summary>
/// Bit flags of the collision discs in NatureLib.
/// </summary>
public static class CollisionMask
{
	public const int Tree = 1;
	public const int TreeStem = 2;
	public const int Animal = 4;
	public const int SolidSubFoilage = 8;
}
