public static class CharacterMode
{
	public const int Empty = 0;
}
