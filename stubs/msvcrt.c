/* Stand-in for the Windows C runtime's console functions _kbhit and _getch, the two that
   ConsoleLibrary calls, built as libmsvcrt.so for systems that have no Windows console. It reads
   the terminal or pipe behind standard input, and hands the terminal's escape sequences for the
   keys that KeyCode names back the Windows way, as a lead byte (0 or 224) and a second byte. */
#include <poll.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static struct termios m_saved;
static int m_ready;
static int m_keys[12], m_count, m_next;


static void restore(void)
{
    tcsetattr(0, TCSANOW, &m_saved);
}


/* On first use a terminal on standard input reads each key as it comes, without echo, and Enter
   reads 13; its settings come back at exit. */
static void setup(void)
{
    struct termios t;

    m_ready = 1;
    if (tcgetattr(0, &m_saved) == 0)
    {
        t = m_saved;
        t.c_lflag &= ~(ICANON | ECHO);
        t.c_iflag &= ~ICRNL;
        t.c_cc[VMIN] = 1;
        t.c_cc[VTIME] = 0;
        tcsetattr(0, TCSANOW, &t);
        atexit(restore);
    }
}


/* Nonzero when standard input can be read within ms milliseconds, at end of input too. */
static int pending(int ms)
{
    struct pollfd p = { 0, POLLIN, 0 };

    return poll(&p, 1, ms) > 0;
}


static int next_byte(void)
{
    unsigned char b;

    return read(0, &b, 1) == 1 ? b : -1;
}


/* Reads one key into m_keys, blocking: a byte as it is, or an escape sequence that names a key as
   its two Windows codes; any other sequence passes through byte by byte. */
static void fill(void)
{
    static const char finals[] = "ABCDHF", arrows[] = "HPMKGO";
    /* ESC [ n ~ for n up to 24: Home, Insert, Delete, End, PgUp, PgDn, F1 to F12 */
    static const unsigned char tilde[] = { 0, 0x47, 0x52, 0x53, 0x4F, 0x49, 0x51, 0x47, 0x4F, 0, 0,
        0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0, 0x40, 0x41, 0x42, 0x43, 0x44, 0, 0x85, 0x86 };
    char seq[8] = "";
    const char *arrow;
    int b = next_byte(), c, n = 0, final, number, lead = 224, code = 0, i;

    m_count = m_next = 0;
    if (b != 27 || !pending(50))
    {
        if (b >= 0)
        {
            m_keys[m_count++] = b;
        }
        return;
    }
    c = next_byte();
    while ((c == '[' || c == 'O') && n < 7 && (b = next_byte()) >= 0)
    {
        seq[n++] = (char)b;
        if (c == 'O' || b >= 0x40)
        {
            break;
        }
    }
    final = n ? seq[n - 1] : 0;
    arrow = final ? strchr(finals, final) : NULL;
    number = atoi(seq);
    if (arrow)
    {
        code = arrows[arrow - finals];
    }
    else if (c == 'O' && final >= 'P' && final <= 'S')
    {
        lead = 0;
        code = 0x3B + final - 'P';
    }
    else if (c == '[' && final == '~' && number > 0 && number < 25)
    {
        lead = number > 10 && number < 22 ? 0 : 224;
        code = tilde[number];
    }
    if (code)
    {
        m_keys[m_count++] = lead;
        m_keys[m_count++] = code;
        return;
    }
    m_keys[m_count++] = 27;
    if (c >= 0)
    {
        m_keys[m_count++] = c;
    }
    for (i = 0; i < n; i++)
    {
        m_keys[m_count++] = (unsigned char)seq[i];
    }
}


int _kbhit(void)
{
    if (!m_ready)
    {
        setup();
    }
    if (m_next == m_count && pending(0))
    {
        fill();
    }
    return m_next < m_count;
}


/* Returns -1 at end of input. */
int _getch(void)
{
    if (!m_ready)
    {
        setup();
    }
    if (m_next == m_count)
    {
        fill();
    }
    return m_next < m_count ? m_keys[m_next++] : -1;
}
