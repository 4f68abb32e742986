using Microsoft.Xna.Framework;


namespace ObtaTix
{
	public class Expose//connects the Game1 class to the android project
	{
	    /// <summary>
	    /// Builds a new Game1 for the Android project to run.
	    /// </summary>
	    public static Game GetAndMakeGame()
		{//call's the game's constructor
			return  new Game1();
		}
	}
}
