using System;

/// <summary>
/// The design size the menus are laid out for.
/// </summary>
public static class GLOBAL
{
	public static float WIDTH = 800f;
	public static float HEIGHT = 600f;
}
