#if UNITY_IOS
#endif

namespace FyberPlugin
{
/// <summary>
/// User ethnicity
/// </summary>
    public enum UserEthnicity
    {
        /// <summary>
        /// User’s ethnicity is asian
        /// </summary>
        asian,
        /// <summary>
        /// User’s ethnicity is black
        /// </summary>
        black,
        /// <summary>
        /// User’s ethnicity is hispanic
        /// </summary>
        hispanic,
        /// <summary>
        /// User’s ethnicity is indian
        /// </summary>
        indian,
        /// <summary>
        /// User’s ethnicity is middle_eastern
        /// </summary>
        middle_eastern,

        /// <summary>
        /// User’s ethnicity is native_american
        /// </summary>
        native_american,
        /// <summary>
        /// User’s ethnicity is pacific_islander
        /// </summary>
        pacific_islander,
        /// <summary>
        /// User’s ethnicity is white
        /// </summary>
        white,
        /// <summary>
        /// User’s ethnicity if other
        /// </summary>
        other
    }
}
