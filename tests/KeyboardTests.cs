/*
 * Feeds bytes into a piped standard input and checks how the keyboard calls report, read, combine
 * and discard them, including two-byte keys that start with a lead byte.
 */
using Xunit;

namespace ConsoleLibrary.Tests
{
    public class KeyboardTests
    {
        [Fact]
        public void KbHitTellsWhetherAKeyIsWaiting()
        {
            using var input = new StandardStream(0);

            Assert.Equal(0, Keyboard.KbHit());
            input.Write((byte)'a');
            Assert.Equal(1, Keyboard.KbHit());
            Keyboard.FlushKeys();
        }


        [Fact]
        public void GetchReadsOneKey()
        {
            using var input = new StandardStream(0);

            input.Write((byte)'x', (byte)'y');
            Assert.Equal('x', Keyboard.Getch());
            Assert.Equal('y', Keyboard.Getch());
        }


        [Fact]
        public void GetKeyJoinsLeadBytesWithTheByteAfter()
        {
            using var input = new StandardStream(0);

            // On empty input GetKey returns KeyNone rather than waiting.
            Assert.Equal((int)KeyCode.KeyNone, Keyboard.GetKey());
            // Byte 224 followed by 0x48 should give KeyCrUp, and 0 followed by 0x3B should give
            // KeyF1.
            input.Write((byte)'a', 224, 0x48, 0, 0x3B);
            Assert.Equal('a', Keyboard.GetKey());
            Assert.Equal((int)KeyCode.KeyCrUp, Keyboard.GetKey());
            Assert.Equal((int)KeyCode.KeyF1, Keyboard.GetKey());
            // A lead with nothing after it comes back as it is.
            input.Write(224);
            Assert.Equal(224, Keyboard.GetKey());
            // The lone lead byte was consumed, so the input is empty again.
            Assert.Equal((int)KeyCode.KeyNone, Keyboard.GetKey());
        }


        [Fact]
        public void FlushKeysDiscardsOnlyWhatIsPending()
        {
            using var input = new StandardStream(0);

            input.Write((byte)'a', 224, 0x48, (byte)'b');
            // All four bytes are dropped, the lead pair included.
            Keyboard.FlushKeys();
            Assert.Equal(0, Keyboard.KbHit());
            // Input written after a flush still reads normally.
            input.Write((byte)'c');
            Assert.Equal('c', Keyboard.GetKey());
        }
    }
}
