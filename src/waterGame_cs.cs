/*
 * Keeps a tap-game score: GetStart shows the click object and resets the score, and each AddScore
 * adds 0.5. ShowScore caps the score at 10, which is reached after 20 calls, and displays it for 2
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class waterGame_cs : MonoBehaviour {
    public GameObject click;
    public float score;
    public GameObject scoreText;

    void Awake() {
        click.SetActive(false);
        scoreText.SetActive(false);
        score = 0;
    }
    public void GetStart() {
        click.SetActive(true);
        score = 0;
    }

    public void AddScore() {
        score += 0.5f;

    }

    public void EndGame() {
        click.SetActive(false);
    }

    public void ShowScore() {
        if (score > 10) {
            score = 10;
        }
        scoreText.GetComponent<Text>().text = (score + "分！");
        scoreText.SetActive(true);
        // Stopping earlier coroutines keeps an older HideScore from hiding this display early.
        StopAllCoroutines();
        StartCoroutine(HideScore());
    }

    IEnumerator HideScore() {
        // Hides the score after 2 s.
        yield return new WaitForSeconds(2);
        scoreText.SetActive(false);
    }
}
