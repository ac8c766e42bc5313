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

        [Fact]
        public void MenuKeyOpensTheMainMenuOnceFirstRunIsDone()
        {
            string output = HostRun.Started().Play("frames 5", "key F11", "frames 2");

            Assert.Contains("MENU:  | Created By ZALROREN", output.Replace("               ", ""));
            Assert.DoesNotContain("[error]", output);
        }
    }
}
