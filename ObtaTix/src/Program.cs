/*
 * Starts the program by asking Expose for the game object and running it.
 */
namespace ObtaTix
{
    static class Program
    {
        static void Main()
        {
            Expose.GetAndMakeGame().Run();
        }
    }
}
