/*
 * Reads keys from the console without waiting, using the C runtime's _kbhit and _getch. GetKey
 * folds two-byte extended keys into the single KeyCode values, and FlushKeys drops anything still
 * buffered.
 */
namespace ConsoleLibrary
{
    public class Keyboard
    {
        public static int KbHit()
        {
            if (Module._kbhit() == 0)
            {
                return 0;
            }
            return 1;
        }


        public static int Getch()
        {
            return Module._getch();
        }


        /// <summary>
        /// Returns KeyNone if nothing is waiting. If a 0 or 224 prefix arrives without its second
        /// code, the prefix itself is returned.
        /// </summary>
        public static int GetKey()
        {
            int key = (int)KeyCode.KeyNone;

            if (KbHit() != 0)
            {
                key = Module._getch();
                if (key == 0)
                {
                    if (KbHit() != 0)
                    {
                        key = Module._getch() + 1000;
                    }
                }
                else if (key == 224)
                {
                    if (KbHit() != 0)
                    {
                        key = Module._getch() + 2000;
                    }
                }
            }
            return key;
        }


        public static void FlushKeys()
        {
            // Reads and discards bytes until the input buffer is empty.
            if (KbHit() != 0)
            {
                do
                {
                    Module._getch();
                }
                while (KbHit() != 0);
            }
        }
    }
}
