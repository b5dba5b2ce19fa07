/*
 * Picks each axis of adjustValue at random between randomStartValue and randomEndValue, then runs
 * Adjust, once at Start and again on each context-menu call.
 */
using UnityEngine;
using ExtensityMethodLibrary;

public class TransformAdjustRandom : TransformAdjust
{
    public Vector3 randomStartValue;
    public Vector3 randomEndValue;

    private void Start()
    {
        RandomValue();
    }

    [ContextMenu("RandomValue")]
    public void RandomValue()
    {
        adjustValue = new Vector3(Random.Range(randomStartValue.x, randomEndValue.x), Random.Range(randomStartValue.y, randomEndValue.y), Random.Range(randomStartValue.z, randomEndValue.z));
        Adjust();
    }
}
