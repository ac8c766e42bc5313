// Stand-in for iFruitAddon2's Wallpaper: the phone backgrounds the code picks from.
namespace iFruitAddon2
{
    public enum Wallpaper
    {
        Orange8Bit
    }
}
