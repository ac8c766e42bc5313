/*
 * Plays a fresh host run for 1000 frames and checks that Character Swap appears with no error or
 * exception text.
 */
using Xunit;

namespace ProjectIxtatra.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheCharacterSwapWithoutErrors()
        {
            string output = new HostRun().Play("frames 1000");

            Assert.Contains("Character Swap", output);
            Assert.DoesNotContain("[error]", output);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
