// Stand-in for LemonUI's LemonUI.TimerBars and LemonUI.Extensions namespaces. src imports both (using directives)
// but calls nothing in them, so each holds one empty static class, only so that the namespace exists.
namespace LemonUI.TimerBars
{
    internal static class NamespaceMarker
    {
    }
}

namespace LemonUI.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
