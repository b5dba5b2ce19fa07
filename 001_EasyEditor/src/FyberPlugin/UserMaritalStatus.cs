#if UNITY_IOS
#endif

namespace FyberPlugin
{
    /// <summary>
    /// User's Marital Status
    /// </summary>
    public enum UserMaritalStatus
    {
        /// <summary>
        /// single
        /// </summary>
        single,
        /// <summary>
        /// in a relationship, but not married
        /// </summary>
        relationship,
        /// <summary>
        /// married
        /// </summary>
        married,
        /// <summary>
        /// divorced
        /// </summary>
        divorced,
        /// <summary>
        /// engaged
        /// </summary>
        engaged
    }
}
