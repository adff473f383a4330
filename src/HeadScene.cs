/*
 * Sets vsync and a 60 fps target, keeps the screen awake, stores the screen's height-to-width
 * ratio as DisplayRatio, then loads the Title scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeadScene : MonoBehaviour
{
    private void Start()
    {
        Invoke("NextScene",0);
    }

    private void NextScene()
    {
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        float height = Screen.height;
        float width = Screen.width;
        // This fallback is kept only when the width is 0. A 1920 by 1080 screen gives about 1.78.
        float screenRatio = 1.78f;
        if (width > 0)
        {
            screenRatio = height / width;
        }
        PlayerPrefs.SetFloat("DisplayRatio", screenRatio);
        PlayerPrefs.Save();
        SceneManager.LoadSceneAsync("Title");
    }
}
