/* Stand-in for the Windows kernel32 functions that ConsoleLibrary calls (GetStdHandle,
   SetConsoleTextAttribute, GetConsoleScreenBufferInfo, GetLastError and Sleep), built as
   libkernel32.so for systems that have no Windows console. It works on the terminal or stream
   behind standard input, output and error: colours go out as ANSI escapes, and the cursor position
   is asked of the terminal. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6

typedef struct
{
    short X, Y;
} COORD;

typedef struct
{
    COORD dwSize;
    COORD dwCursorPosition;
    unsigned short wAttributes;
    short Left, Top, Right, Bottom;
    COORD dwMaximumWindowSize;
} CONSOLE_SCREEN_BUFFER_INFO;

static unsigned m_lastError;


static int fail(void)
{
    m_lastError = ERROR_INVALID_HANDLE;
    return 0;
}


/* A handle is its stream's descriptor plus one: 1, 2 and 3 for standard input (-10), output (-11)
   and error (-12). */
void *GetStdHandle(unsigned nStdHandle)
{
    int n = (int)nStdHandle;

    return n >= -12 && n <= -10 ? (void *)(intptr_t)(-9 - n) : NULL;
}


/* The descriptor behind a handle that GetStdHandle gives, else -1. */
static int descriptor(void *handle)
{
    intptr_t fd = (intptr_t)handle - 1;

    return fd >= 0 && fd <= 2 ? (int)fd : -1;
}


/* Windows colour bits 1 blue, 2 green, 4 red as the ANSI colour number (1 red, 2 green, 4 blue). */
static int ansi(int bits)
{
    return (bits & 1) << 2 | (bits & 2) | (bits & 4) >> 2;
}


int SetConsoleTextAttribute(void *hConsoleOutput, unsigned short wAttributes)
{
    int fd = descriptor(hConsoleOutput);

    if (fd < 0)
    {
        return fail();
    }
    return dprintf(fd, "\033[%d;%dm", (wAttributes & 8 ? 90 : 30) + ansi(wAttributes),
                   (wAttributes & 0x80 ? 100 : 40) + ansi(wAttributes >> 4)) > 0;
}


/* Fills only dwCursorPosition, 0-based; fails unless the handle's stream is a terminal that
   answers ESC[6n within a second. */
int GetConsoleScreenBufferInfo(void *hConsoleOutput, CONSOLE_SCREEN_BUFFER_INFO *lpInfo)
{
    struct termios saved, t;
    char reply[32];
    const char *p;
    int fd = descriptor(hConsoleOutput), n = 0, row, column;

    if (fd < 0 || tcgetattr(fd, &saved) != 0)
    {
        return fail();
    }
    t = saved;
    t.c_lflag &= ~(ICANON | ECHO);
    t.c_cc[VMIN] = 0;
    t.c_cc[VTIME] = 10;
    tcsetattr(fd, TCSANOW, &t);
    write(fd, "\033[6n", 4);
    while (n < 31 && read(fd, reply + n, 1) == 1 && reply[n++] != 'R')
    {
    }
    reply[n] = 0;
    tcsetattr(fd, TCSANOW, &saved);
    p = strrchr(reply, '\033');
    if (!p || sscanf(p, "\033[%d;%dR", &row, &column) != 2)
    {
        return fail();
    }
    lpInfo->dwCursorPosition.X = (short)(column - 1);
    lpInfo->dwCursorPosition.Y = (short)(row - 1);
    return 1;
}


/* The code that the last failing call here set. */
unsigned GetLastError(void)
{
    return m_lastError;
}


void Sleep(unsigned dwMiliseconds)
{
    struct timespec t = { dwMiliseconds / 1000, dwMiliseconds % 1000 * 1000000L };

    while (nanosleep(&t, &t) != 0)
    {
    }
}
