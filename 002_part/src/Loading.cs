/*
 * Shows a loading screen for the scene named in the static loadName, which LoadScene sets before
 * switching to the loading scene. In async mode it starts loading one second after Start and
 * copies the load progress into fillImage each frame. Otherwise it waits keepTime seconds, then
 * fades to that scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{ 
    public bool isAsync = true;
    public Image fillImage;

    public static string loadName;
    AsyncOperation async;

    int progress;
    public float value;

    public float keepTime;
    float totleTime;


    bool isStart;

    void Start()
    {
        TimeManager.scale = 1;
        totleTime = keepTime;

        if (isAsync)
        {
            Invoke("StartLoadScene", 1);
        }
    }

    void StartLoadScene()
    {
        isStart = true;
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(loadName);
        yield return async;
    }

    void OnGUI()
    {
    }
    void Update()
    {
        if (isAsync)
        {
            if (isStart)
            {
                progress = (int)(async.progress * 100);
                value = async.progress;
                fillImage.fillAmount = async.progress;
            }
        }
        else
        {
            if (keepTime <= 0)
            {
                FadeEffect.DoChangeScene(loadName, 0.5f, 0.2f);
            }
            else
            {
                keepTime -= Time.deltaTime;
                // totleTime holds the starting keepTime, so with 4 seconds set and 1 second gone,
                // value is 1 - 3/4 = 0.25.
                value = 1 - keepTime / totleTime;
            }
        }
    }

    public static void LoadScene(string sceneName, string loadingScene)
    {
        loadName = sceneName;

        ChangeScene.StartChange(loadingScene,2.0f);
    }
}
