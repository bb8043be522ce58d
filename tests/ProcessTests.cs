/*
 * Checks with a stopwatch that Sleep waits at least the requested time.
 */
using System.Diagnostics;
using Xunit;

namespace ConsoleLibrary.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void SleepTakesAtLeastTheTimeAsked()
        {
            Stopwatch watch = Stopwatch.StartNew();

            Process.Sleep(200);
            // On failure, the message shows the measured time.
            Assert.True(watch.ElapsedMilliseconds >= 200, $"{watch.ElapsedMilliseconds} ms");
        }
    }
}
