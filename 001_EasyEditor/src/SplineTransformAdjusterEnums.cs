/// <summary>
/// Choose which transform property to adjust, how to compute it, and in which space.
/// </summary>
public enum TransformProperties { Position, Rotaition, Scale }
public enum TransformAdjustCalculation { Addition, multiply, Divide, SetValue }
public enum TransformAdjustSpace { World, Self, Local }
