/*
 * Reduces numerator/denominator into the result fields every frame, also in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ModNumbers : MonoBehaviour
{
    public int numerator;
    public int denominator;
    public int resultNumerator;
    public int resultDenominator;

    public int maxModNumber = 100;

    void Update()
    {
        CaculeteFraction();
    }


    /// <summary>
    /// Divides both by their largest common divisor no greater than countLenght and returns that
    /// divisor.
    /// </summary>
    public int GetMaxMod(ref int a, ref int b, int countLenght)
    {
        for (int i = countLenght; i >= 1; i--)
        {
            if (
                a % i == 0
                && b % i == 0
                )
            {
                a = a / i;
                b = b / i;
                return i;
            }
        }
        return 1;
    }
    [ContextMenu("CaculeteFraction")]
    public void CaculeteFraction()
    {

        resultNumerator = numerator;
        resultDenominator = denominator;
        // Repeats until the divisor found is 1, so 600/1200 with a limit of 100 becomes 6/12, then
        // 1/2; 0/0 is skipped, because every i divides zero.
        while ((resultNumerator != 0 || resultDenominator != 0) && GetMaxMod(ref resultNumerator, ref resultDenominator, maxModNumber) != 1)
        {

        }
    }
}
