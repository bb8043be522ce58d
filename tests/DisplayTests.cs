/*
 * Swaps standard output for a pipe and checks the escape sequences that the colour setters write,
 * and that a cursor query fails when output is not a terminal.
 */
using Xunit;

namespace ConsoleLibrary.Tests
{
    public class DisplayTests
    {
        [Fact]
        public void ColoursKeepTheOtherNibble()
        {
            using var output = new StandardStream(1);

            Assert.NotEqual(0, Display.SetBackColor(Color.Blue));
            Assert.NotEqual(0, Display.SetForeColor(Color.White));
            // EndsWith is used because each setter writes a sequence, and the last one holds both
            // colours.
            Assert.EndsWith("\x1b[97;44m", output.Read());
            // 0x1F with Red gives 0x14, then Green behind it 0x24.
            Display.SetForeColor(Color.Red);
            Assert.Equal("\x1b[31;44m", output.Read());
            Display.SetBackColor(Color.Green);
            Assert.Equal("\x1b[31;42m", output.Read());
        }


        [Fact]
        public unsafe void GetCursorPositionFailsWhenOutputIsNoTerminal()
        {
            int x, y;
            using var output = new StandardStream(1);

            // The returned code and GetLastError must agree.
            Assert.Equal(6, Display.GetCursorPosition(&x, &y));
            Assert.Equal(6, Display.GetLastError());
        }
    }
}
