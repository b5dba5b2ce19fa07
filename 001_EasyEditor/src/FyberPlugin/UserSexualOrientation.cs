#if UNITY_IOS
#endif

namespace FyberPlugin
{
    /// <summary>
    /// User's sexual orientation
    /// </summary>
    public enum UserSexualOrientation
    {
        /// <summary>
        /// user is straight
        /// </summary>
        straight,
        /// <summary>
        /// user is bisexual
        /// </summary>
        bisexual,
        /// <summary>
        /// user is gay
        /// </summary>
        gay,
        /// <summary>
        /// user's orientation is unknown
        /// </summary>
        unknown
    }
}
