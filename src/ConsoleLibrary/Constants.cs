/*
 * Defines the integer codes passed between the library and its callers: console colors, cursor
 * shapes and key codes. Display puts a Color in the low nibble of the text attribute as
 * foreground, or multiplied by 16 into the high nibble as background. KeyCode values match what
 * Keyboard.GetKey returns, so its int result can be compared directly with these members.
 */
namespace ConsoleLibrary
{
    public enum Color
    {
        Black        = 0,
        Blue         = 1,
        Cyan         = 3,
        Green        = 2,
        Magenta      = 5,
        Red          = 4,
        White        = 15,
        Yellow       = 14,
        Brown        = 6,
        Darkgrey     = 8,
        /// <summary>
        /// Each light color is its dark counterpart plus 8, for example Lightblue 9 = Blue 1 + 8.
        /// </summary>
        Lightblue    = 9,
        Lightcyan    = 11,
        Lightgreen   = 10,
        Lightmagenta = 13,
        Lightgrey    = 7,
        Lightred     = 12
    }


    public enum Cursor
    {
        NoCursor              = 0x20 * 0x0100,
        UnderlineCursor       = 0x07 * 0x0100 + 0x07,
        DoubleUnderlineCursor = 0x06 * 0x0100 + 0x07,
        FullBlockCursor       = 0x07
    }


    public enum KeyCode
    {
        /// <summary>
        /// A key read after a 224 prefix gets 2000 added and one after a 0 prefix gets 1000. So the
        /// arrow-block up key is 2000 + 0x48 = 2072 and the numpad one is 1072.
        /// </summary>
        KeyPgDown     = 2000 + 0x51,
        KeyPgUp       = 2000 + 0x49,
        KeyEnd        = 2000 + 0x4F,
        KeyPos1       = 2000 + 0x47,
        KeyDelete     = 2000 + 0x53,
        KeyInsert     = 2000 + 0x52,
        KeyCrRight    = 2000 + 0x4D,
        KeyCrLeft     = 2000 + 0x4B,
        KeyCrDown     = 2000 + 0x50,
        KeyCrUp       = 2000 + 0x48,
        KeyF12        = 2000 + 0x86,
        KeyF11        = 2000 + 0x85,
        KeyNumDelete  = 1000 + 0x53,
        KeyNumInsert  = 1000 + 0x52,
        KeyNumPgDown  = 1000 + 0x51,
        KeyNumCrDown  = 1000 + 0x50,
        KeyNumEnd     = 1000 + 0x4F,
        KeyNumCrRight = 1000 + 0x4D,
        KeyNumCrLeft  = 1000 + 0x4B,
        KeyNumPgUp    = 1000 + 0x49,
        KeyNumCrUp    = 1000 + 0x48,
        KeyNumPos1    = 1000 + 0x47,
        KeyF10        = 1000 + 0x44,
        KeyF9         = 1000 + 0x43,
        KeyF8         = 1000 + 0x42,
        KeyF7         = 1000 + 0x41,
        KeyF6         = 1000 + 0x40,
        KeyF5         = 1000 + 0x3F,
        KeyF4         = 1000 + 0x3E,
        KeyF3         = 1000 + 0x3D,
        KeyF2         = 1000 + 0x3C,
        KeyF1         = 1000 + 0x3B,
        KeyEscape     = 0x1B,
        KeyEnter      = 0x0D,
        KeyTab        = 0x09,
        KeyBackspace  = 0x08,
        /// <summary>
        /// GetKey returns this when no key is waiting.
        /// </summary>
        KeyNone       = -1
    }
}
