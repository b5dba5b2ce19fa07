/*
 * Platforms as distinct bits, so several can be OR-combined into one mask.
 */
namespace EasyEditor
{
    public enum Compatibility
    {
        iOS = 1 << 0,
        Android = 1 << 1,
        WindowsPhone = 1 << 2,
        PS4 = 1 << 3,
        Wii = 1 << 4,
        XBoxOne = 1 << 5,
        WindowsDesktop = 1 << 6,
        Linux = 1 << 7,
        MacOS = 1 << 8
    }
}
