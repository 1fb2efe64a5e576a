namespace Player
{
	/// <summary>
	/// The objects of the game's scene, with their scripts attached, as Unity loads them.
	/// </summary>
	public static class Scene
	{
		public static void Build ()
		{
		}
	}
}
