public enum AnimalCategory
{
	Fox,
	Hare,
	Deer,
	Squirrel,
	Bear
}
