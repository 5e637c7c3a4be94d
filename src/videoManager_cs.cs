/*
 * Tracks which of 21 numbered items are showing and turns their video objects on and off.
 * UpdateBool copies the static cared_XX flags, which are shared by every instance, into isShowing
 * and hides every video. JustPlayTheVideo then reactivates the videos whose flag is set. Index 0
 * is never used, so entry n matches flag n.
 */
using UnityEngine;

public class videoManager_cs : MonoBehaviour {
    public GameObject AR_Animation;

    public GameObject[] videoClip;

    public GameObject Click;
    public GameObject Score;

    /// <summary>
    /// This array is indexed from 1. UpdateBool writes up to index 21, so it needs at least 22
    /// entries, and videoClip must be at least as long.
    /// </summary>
    public bool[] isShowing;

    public static bool cared_01_isShowing;
    public static bool cared_02_isShowing;
    public static bool cared_03_isShowing;
    public static bool cared_04_isShowing;
    public static bool cared_05_isShowing;
    public static bool cared_06_isShowing;
    public static bool cared_07_isShowing;
    public static bool cared_08_isShowing;
    public static bool cared_09_isShowing;
    public static bool cared_10_isShowing;
    public static bool cared_11_isShowing;
    public static bool cared_12_isShowing;
    public static bool cared_13_isShowing;
    public static bool cared_14_isShowing;
    public static bool cared_15_isShowing;
    public static bool cared_16_isShowing;
    public static bool cared_17_isShowing;
    public static bool cared_18_isShowing;
    public static bool cared_19_isShowing;
    public static bool cared_20_isShowing;
    public static bool cared_21_isShowing;

    void Awake() {
        // In each clip, the child at index 1 is the object toggled, so every clip needs at least
        // two children.
        for (int i = 1; i < isShowing.Length; i++) {
            videoClip[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void JustPlayTheVideo() {
        for (int i = 1; i < isShowing.Length; i++) {
            if (isShowing[i] == true) {
                videoClip[i].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    public void UpdateBool() {
        isShowing[01] = cared_01_isShowing;
        isShowing[02] = cared_02_isShowing;
        isShowing[03] = cared_03_isShowing;
        isShowing[04] = cared_04_isShowing;
        isShowing[05] = cared_05_isShowing;
        isShowing[06] = cared_06_isShowing;
        isShowing[07] = cared_07_isShowing;
        isShowing[08] = cared_08_isShowing;
        isShowing[09] = cared_09_isShowing;
        isShowing[10] = cared_10_isShowing;
        isShowing[11] = cared_11_isShowing;
        isShowing[12] = cared_12_isShowing;
        isShowing[13] = cared_13_isShowing;
        isShowing[14] = cared_14_isShowing;
        isShowing[15] = cared_15_isShowing;
        isShowing[16] = cared_16_isShowing;
        isShowing[17] = cared_17_isShowing;
        isShowing[18] = cared_18_isShowing;
        isShowing[19] = cared_19_isShowing;
        isShowing[20] = cared_20_isShowing;
        isShowing[21] = cared_21_isShowing;
        // Every video is hidden after the copy, so a flag change shows nothing until
        // JustPlayTheVideo runs.
        for (int i = 1; i < isShowing.Length; i++) {
            videoClip[i].transform.GetChild(1).gameObject.SetActive(false);
        }
        // After the copy, both tests read the same value, so Click and Score are hidden whenever
        // flag 11 is false; nothing in this class shows them again.
        if (isShowing[11] == false || cared_11_isShowing == false) {
            Click.SetActive(false);
            Score.SetActive(false);
        }
    }


    public void ShowTheTeaching() {
        AR_Animation.SetActive(true);
    }

    public void OffTheTeachin() {
        AR_Animation.SetActive(false);
    }

    public void BackToOpening() {
        Application.LoadLevelAsync("Opening");
    }
}
