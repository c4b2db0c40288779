/*
 * Tree kinds; their values index the brush array that Scenes builds.
 */
namespace CalnoBex.Leaf
{
	public enum TreeCategory
	{
		Spruce,
		Birch,
		Pine,
		Alder,
		Oak
	}
}
