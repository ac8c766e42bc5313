// Stand-in for LemonUI's LemonUI.Scaleform.LoadingPrompt: the spinner with a text at the bottom right of the screen.
// src only imports it (using static) and calls nothing in it.
namespace LemonUI.Scaleform
{
    public static class LoadingPrompt
    {
    }
}
