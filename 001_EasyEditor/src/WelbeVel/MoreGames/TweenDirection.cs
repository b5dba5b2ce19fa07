/*
 * Directions as single bits, so None is 0 and they OR-combine.
 */
namespace WelbeVel.MoreGames
{    
    public enum TweenDirection
    {
        None = 0,
        Left = 1 << 0,
        Right = 1 << 1,
        Up = 1 << 2,
        Down = 1 << 3
    }
}
