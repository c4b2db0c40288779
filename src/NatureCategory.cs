/// <summary>
/// Category of nature objects; Tree is the only value.
/// </summary>
public enum NatureCategory
{
	Tree
}
