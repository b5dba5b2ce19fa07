/*
 * Shows the strings in strs one at a time on this object's Text, starting just after a random
 * index, moving to the next one every changetime seconds and fading each new string in from fully
 * transparent over half a second.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ChangeText : MonoBehaviour
{
    public string[] strs;
    public int nowIndex;
    public float changetime = 2;
    // Use this for initialization
    void Start()
    {
        nowIndex = Random.Range(0, strs.Length);
        Change();
    }
    void Change()
    {
        nowIndex++;
        if (nowIndex >= strs.Length)
        {
            nowIndex = 0;
        }
        GetComponent<Text>().text = strs[nowIndex];
        // Change schedules itself again, so the cycle runs for as long as the component is alive,
        // with no separate loop.
        Invoke("Change", changetime);
        GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, 0);
        GetComponent<Text>().DOFade(1, 0.5f);
    }
}
