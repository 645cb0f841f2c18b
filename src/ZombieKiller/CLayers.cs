namespace ZombieKiller
{
	/// <summary>
	/// Layer numbers of the project's physics layers that the code names.
	/// The layer table itself is a project setting; the camera's layer is the first user layer (8).
	/// </summary>
	public enum CLayers
	{
		Camera = 8
	}
}
