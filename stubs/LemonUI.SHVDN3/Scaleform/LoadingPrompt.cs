// Stand-in for LemonUI's LemonUI.Scaleform.LoadingPrompt: the spinner with a text at the bottom right of the screen.
// src only imports it (using static); it keeps whether it is shown and its text.
namespace LemonUI.Scaleform
{
    public static class LoadingPrompt
    {
        public static bool IsActive { get; private set; }
        public static string Text { get; private set; } = string.Empty;

        public static void Show(string text)
        {
            Text = text ?? string.Empty;
            IsActive = true;
        }

        public static void Hide()
        {
            IsActive = false;
        }
    }
}
