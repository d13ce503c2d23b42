/*
 * Loading screen that loads Level<n>, taking n from the "level" PlayerPrefs key. It holds
 * activation until the bar has shown 99 % for 1.5 seconds of unscaled time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{
    public Text progress;
    private float progressValue = 0;
    public Image ProgressImg;
    public string nextSceneName;
    private AsyncOperation async;
    private bool LoadingReady = false;
    private float timer = 0f;

    void Awake(){

        int index = PlayerPrefs.GetInt("level"); 

        nextSceneName = "Level" + index;
        async = SceneManager.LoadSceneAsync(nextSceneName);
        // With activation held, async.progress stops at 0.9, which Update treats as loaded.
        async.allowSceneActivation = false;
        timer = 0f;
        LoadingReady = false;
    }
    void Update(){
        if (async.progress < 0.9f)
        {
            progressValue = async.progress;
        }
        else if (async.progress >= 0.9f && !LoadingReady)
        {
            LoadingReady = true;
            progressValue = 0.99f;
        }
        ProgressImg.fillAmount = progressValue;
        progress.text = (int)(progressValue * 100) + " %";

        if (LoadingReady)
        {
            timer += Time.unscaledDeltaTime;
            if (timer > 1.5f)
            {
               // Pushes the timer far below the threshold, so activation is not requested again on
               // each frame.
               timer = -100f;
              
               async.allowSceneActivation = true;
               
            }
        }
    }
}
