/// <summary>
/// Selects whether items are cloned individually or as a group.
/// </summary>
public enum SplinePathCloneBuilderMode
{
    CloneIndividual,
    CloneGroup,
}
