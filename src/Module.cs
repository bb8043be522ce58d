using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// Native entry points declared in unmanaged form with their signatures preserved, so results come
/// back as plain return values rather than exceptions.
/// </summary>
unsafe class Module
{
    /// <summary>
    /// Returns nonzero when a key press is waiting in the console input buffer.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _kbhit();

    /// <summary>
    /// Blocks until a key is read, without echo; extended keys arrive as two reads.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _getch();

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetConsoleCursorInfo(void* hConsoleOutput, _CONSOLE_CURSOR_INFO* lpConsoleCursorInfo);

    /// <summary>
    /// The handle returned here is the kind of value SetConsoleTextAttribute expects as its first
    /// argument.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* GetStdHandle(uint nStdHandle);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleCursorPosition(void* hConsoleOutput, _COORD dwCursorPosition);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FillConsoleOutputAttribute(void* hConsoleOutput, ushort wAttribute, uint nLength, _COORD dwWriteCoord, uint* lpNumberOfAttrsWritten);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int FillConsoleOutputCharacterA(void* hConsoleOutput, sbyte cCharacter, uint nLength, _COORD dwWriteCoord, uint* lpNumberOfAttrsWritten);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetConsoleScreenBufferInfo(void* hConsoleOutput, _CONSOLE_SCREEN_BUFFER_INFO* lpConsoleScreenBufferInfo);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleCursorInfo(void* hConsoleOutput, _CONSOLE_CURSOR_INFO* lpConsoleCursorInfo);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetConsoleTitleA(sbyte* lpConsoleTitle, uint nSize);

    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleTitleA(sbyte* lpConsoleTitle);

    /// <summary>
    /// Must be called right after the failing call, since later native calls may overwrite the
    /// code.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    /// <summary>
    /// Attribute low nibble is foreground, next nibble background.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetConsoleTextAttribute(void* hConsoleOutput, ushort wAttributes);

    /// <summary>
    /// Suspends the calling thread for the given milliseconds.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint dwMiliseconds);
}
