/*
 * Runs the opening screen: Awake starts a repeating LoadingBar call that fills a bar image. When
 * the bar is full, the loading panel is hidden and JustStart shows the video, then loads the Main
 * scene 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class opening_cs : MonoBehaviour {
    bool start;

    public GameObject video;
    public GameObject Loading; //加载界面
    public Image loadingBar_insize; //加载栏

    float loadingTime;

    bool isLoading = true;

    public void Awake() { //加载启动导向+加载界面
        InvokeRepeating("LoadingBar", 0.01f, 0.01f); //0.01秒后调用，每0.01秒调用1次

    }

    public void JustStart() {
        if (start == false) {
            video.SetActive(true);
            StartCoroutine(WaitToStart());
        }
    }


    IEnumerator WaitToStart() {
        // This is set before waiting, so later JustStart calls start no second load.
        start = true;
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevelAsync("Main");
    }

    public void ExitApps() {
        Application.Quit();
    }

    public void LoadingBar() { //加载条
        if (isLoading) {
            // About 2000 steps reach 1, so filling takes at least 20 seconds at one call per 0.01
            // s.
            loadingTime += 0.0005f;
            loadingBar_insize.fillAmount = loadingTime;

            if (loadingTime >= 1) {
                JustStart();
                isLoading = false;
                Loading.SetActive(false);
            }
        }
    }
}
