/// <summary>
/// Animal kinds; each AnimalGameObject records one.
/// </summary>
public enum AnimalCategory
{
	Hare,
	Deer
}
