/*
 * Keeps a set of task points active by moving GameObjects between an inactive pool (points) and an
 * active list (usingPoins). Start activates totalPoints random points from the pool. Each
 * removePoint call deactivates a point and returns it to the pool, and periodically activates
 * changePointsNumber new ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class FreeModeRandomPoint : MonoBehaviour
{

    [Header("一次出现的任务点")]
    public int totalPoints = 10;
    [Header("每过n个任务点后生成n个任务点")]
    public int changePointsNumber = 3;
    public List<GameObject> points;
    public List<GameObject> usingPoins;
    public int num;
    public Transform startPoint;
    // Use this for initialization
    void Start()
    {
        startRandomPoint();
    }

    public void startRandomPoint()
    {
        // The pool must hold at least totalPoints objects. Each draw removes its object from the
        // pool, so the same point is never picked twice.
        for (int i = 0; i < totalPoints; i++)
        {
            int newInt = Random.Range(0, points.Count);
            usingPoins.Add(points[newInt]);
            points.RemoveAt(newInt);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }
    public void reverseRandomPoint()
    {
        for (int i = 0; i < changePointsNumber; i++)
        {
            int newInt = Random.Range(0, points.Count);
            
            usingPoins.Add(points[newInt]);
            points.RemoveAt(newInt);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }

    public void removePoint(GameObject obj)
    {
        Debug.Log("remove");
        // The counter is checked before the current removal is counted. With changePointsNumber
        // set to 3, new points appear on the 4th, 7th, 10th and later removals. The new points are
        // drawn before obj goes back to the pool, so it cannot be picked in the same call.
        if(num >=changePointsNumber)
        {
            reverseRandomPoint();
            num = 0;
        }
        points.Add(obj);
        usingPoins.Remove(obj);
        obj.SetActive(false);
        num++;
    }
}
