#if UNITY_IOS
#endif

namespace FyberPlugin
{
    /// <summary>
    /// User education
    /// </summary>
    public enum UserEducation
    {
        other,
        /// <summary>
        /// not having a high school degree
        /// </summary>
        none,
        /// <summary>
        /// high school graduate, diploma, or the equivalent
        /// </summary>
        high_school,
        /// <summary>
        /// currently in undergrad
        /// </summary>
        in_college,
        /// <summary>
        /// have attended a two-year college but have not obtained a degree
        /// </summary>
        some_college,
        /// <summary>
        /// Associates level degree
        /// </summary>
        associates,
        /// <summary>
        /// obtained a bachelors degree
        /// </summary>
        bachelors,
        /// <summary>
        /// obtained a masters degree
        /// </summary>
        masters,
        /// <summary>
        /// obtained a doctorate (PhD)
        /// </summary>
        doctorate
        }
}
