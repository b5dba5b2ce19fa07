/*
 * Chooses clockwise or counterclockwise rotation for a tween.
 */
using UnityEngine;
using DG.Tweening;

namespace WelbeVel.MoreGames
{
    public enum TweenRotationDirection
    {
        Clockwise,
        CounterClockwise
    }
}
