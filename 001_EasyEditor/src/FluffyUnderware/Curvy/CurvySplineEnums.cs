/// <summary>
/// Interpolation Mode for control points
/// </summary>
public enum CurvyInterpolation
{
    /// <summary>
    /// Stored values are fixed so serialized spline assets keep their mode if members are
    /// reordered.
    /// </summary>
    Linear = 0,
    CatmulRom = 1,
    TCB = 2,
    Bezier = 3
}
/// <summary>
/// Method to set the control point orientation
/// </summary>
public enum CurvyOrientation
{
    /// <summary>
    /// No VectorMath done; Orientation is identity
    /// </summary>
    None = 0,
    /// <summary>
    /// Calculate Control Point orientations based on the 1st derivative (Tangent)
    /// </summary>
    Tangent = 1,
    /// <summary>
    /// Use the Control point orientations
    /// </summary>
    ControlPoints = 2
}
/// <summary>
/// Method to apply rotation along the spline
/// </summary>
public enum CurvyOrientationSwirl
{
    None = 0,
    /// <summary>
    /// Apply calculated swirl per segment
    /// </summary>
    Segment = 1,
    /// <summary>
    /// Apply calculated swirl accumulated along whole Spline
    /// </summary>
    Spline = 2
}
/// <summary>
/// Defines how to figure out the initial up vector
/// </summary>
public enum CurvyInitialUpDefinition
{
    /// <summary>
    /// From the 1st ControlPoint Orientation
    /// </summary>
    ControlPoint = 0,
    /// <summary>
    /// By the MinAxis of the Tangent
    /// </summary>
    MinAxis = 1
}
/// <summary>
/// Clamping Mode defines the behaviour when MetaData.Fraction exceeds 0..1 (Clamp)
/// </summary>
public enum CurvyClamping
{
    /// <summary>
    /// Applies when the fraction leaves 0..1; Loop wraps, PingPong reflects back, Clamp holds the
    /// end value.
    /// </summary>
    Clamp = 0,
    Loop = 1,
    PingPong = 2
}
namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod
    {
        /// <summary>
        /// Picks which Unity loop drives spline updates; FixedUpdate ties them to the physics step.
        /// </summary>
        Update,
        LateUpdate,
        FixedUpdate
    }
}
