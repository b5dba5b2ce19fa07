#if UNITY_IOS
#endif

namespace FyberPlugin
{
    /// <summary>
    /// Connection type for user's device
    /// </summary>
    public enum UserConnection
    {
        /// <summary>
        /// user is connected by wifi
        /// </summary>
        wifi,
        /// <summary>
        /// user is connected by dual first cellular
        /// </summary>
        three_g
    }
}
