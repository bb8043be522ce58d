/*
 * Sets text colors and reads the cursor position on the process's standard output console through
 * kernel32 calls in Module. The output handle is fetched once and shared by every method. The
 * current attribute is cached, so changing one color keeps the other.
 */
namespace ConsoleLibrary
{
    public unsafe class Display
    {
        private static void* m_hStdout = Module.GetStdHandle(unchecked((uint)-11)); // STD_OUTPUT_HANDLE
        /// <summary>
        /// Starts at 0, not read from the console, so the first color change pairs with Black.
        /// </summary>
        private static int m_nTextAttribute;
        private static int m_cci_dwSize;
        private static int m_nLastError;

        
        public static int GetLastError()
        {
            m_nLastError = (int)Module.GetLastError();

            return m_nLastError;
        }


        /// <summary>
        /// Writes x and y and returns 0 on success; on failure it returns the Win32 error code.
        /// </summary>
        public static int GetCursorPosition(int* x, int* y)
        {
            _CONSOLE_SCREEN_BUFFER_INFO info;

            if (Module.GetConsoleScreenBufferInfo(m_hStdout, &info) == 0)
            {
                return GetLastError();
            }
            *x = info.dwCursorPosition.X;
            *y = info.dwCursorPosition.Y;

            return 0;
        }
        
        
        public static int SetForeColor(Color color)
        {

            // Keeps the background: with 0x1F cached, Yellow gives 0x10 + 14 = 0x1E.
            return SetConsoleTextAttribute((m_nTextAttribute & 0xF0) + (int)color);
        }


        public static int SetBackColor(Color color)
        {
            // Keeps the foreground: with 0x1E cached, Red gives 0x0E + 4 * 16 = 0x4E.
            return SetConsoleTextAttribute((m_nTextAttribute & 0xF) + (int)color * 16);
        }

            
        private static int SetConsoleTextAttribute(int wAttributes)
        {
            m_nTextAttribute = wAttributes;

            return Module.SetConsoleTextAttribute(m_hStdout, (ushort)wAttributes);
        }
    }
}
