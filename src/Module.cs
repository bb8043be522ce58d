/*
 * Declares the native functions the library calls, from msvcrt for keyboard input and kernel32 for
 * the console, timing and error codes, along with the structs they exchange. PreserveSig passes
 * each native return value through unchanged: kernel32 functions declared to return int report
 * success as nonzero. GetLastError must be read right after a failing call. The structs rely on
 * C#'s default sequential layout, so their fields must stay in this order with these sizes to
 * match the Windows definitions. The A-suffixed functions take single-byte ANSI strings as sbyte
 * pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

unsafe class Module
{
    /// <summary>
    /// With SuppressUnmanagedCodeSecurity, .NET Framework skips the security stack walk on each
    /// call to these imports.
    /// </summary>
    [DllImport("msvcrt")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _kbhit();

    [DllImport("msvcrt")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _getch();

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetConsoleCursorInfo(void* hConsoleOutput, _CONSOLE_CURSOR_INFO* lpConsoleCursorInfo);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* GetStdHandle(uint nStdHandle);

    /// <summary>
    /// _COORD is four bytes and is passed by value, as the Windows API expects.
    /// </summary>
    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleCursorPosition(void* hConsoleOutput, _COORD dwCursorPosition);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FillConsoleOutputAttribute(void* hConsoleOutput, ushort wAttribute, uint nLength, _COORD dwWriteCoord, uint* lpNumberOfAttrsWritten);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FillConsoleOutputCharacterA(void* hConsoleOutput, sbyte cCharacter, uint nLength, _COORD dwWriteCoord, uint* lpNumberOfAttrsWritten);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetConsoleScreenBufferInfo(void* hConsoleOutput, _CONSOLE_SCREEN_BUFFER_INFO* lpConsoleScreenBufferInfo);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleCursorInfo(void* hConsoleOutput, _CONSOLE_CURSOR_INFO* lpConsoleCursorInfo);

    /// <summary>
    /// nSize is the buffer size in characters; the result is the title length, or 0 on failure.
    /// </summary>
    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetConsoleTitleA(sbyte* lpConsoleTitle, uint nSize);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleTitleA(sbyte* lpConsoleTitle);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleTextAttribute(void* hConsoleOutput, ushort wAttributes);

    [DllImport("kernel32")]
    [MethodImplAttribute(MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint dwMiliseconds);
}


/// <summary>
/// A character cell on the console screen: X is the column, Y the row, both 0-based.
/// </summary>
struct _COORD
{
    public short X;
    public short Y;
}


struct _SMALL_RECT
{
    /// <summary>
    /// Window edges in buffer cells, with Right and Bottom inclusive.
    /// </summary>
    public short Left;
    public short Top;
    public short Right;
    public short Bottom;
}


/// <summary>
/// Filled by GetConsoleScreenBufferInfo; the fields keep the Windows console API's order and sizes.
/// </summary>
struct _CONSOLE_SCREEN_BUFFER_INFO
{
    public _COORD dwSize;
    public _COORD dwCursorPosition;
    public ushort wAttributes;
    public _SMALL_RECT srWindow;
    public _COORD dwMaximumWindowSize;
}


struct _CONSOLE_CURSOR_INFO
{
    /// <summary>
    /// dwSize is the percentage of the character cell the cursor fills, from 1 to 100. bVisible is
    /// a Win32 BOOL held in an int.
    /// </summary>
    public uint dwSize;
    public int bVisible;
}
