/*
 * Pauses the calling thread through kernel32 Sleep.
 */
namespace ConsoleLibrary
{
    public class Process
    {
        public static void Sleep(int dwMiliseconds)
        {
            Module.Sleep((uint)dwMiliseconds);
        }
    }
}
