/*
 * Two screen orientation choices: Landscape is 0 and Portrait is 1.
 */
using UnityEngine;

namespace WelbeVel.MoreGames
{
    public enum ScreenOrientationType
    {
        Landscape,
        Portrait
    }

}
