#if UNITY_IOS
#endif

namespace FyberPlugin
{
    /// <summary>
    /// User gender
    /// </summary>
    public enum UserGender
    {
        /// <summary>
        /// male == "m"
        /// </summary>
        male,
        /// <summary>
        /// female == "f"
        /// </summary>
        female,
        /// <summary>
        /// other is "t"
        /// </summary>
        other
    }

}
