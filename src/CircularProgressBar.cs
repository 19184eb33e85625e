/*
 * Runs a radial countdown ring for a power-up and registers each ring in MainMenu's shared slots
 * by its object name. On Start, an object named PowerStarted1 to PowerStarted5 puts itself in
 * index 0 to 4 of MainMenu.powerUpStarted and hides itself. startCountdown then runs a coroutine
 * that drains the foreground fill from 1 to 0 over the given seconds. The object must be active
 * before startCountdown, because Unity does not start coroutines on inactive objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CircularProgressBar : MonoBehaviour {

    public Image foreground;
    public Image background;
    public Text seconds;

    private Transform myTransform;

    /// <summary>
    /// Awake runs before Start, so myTransform is set by the time Start reads its name.
    /// </summary>
    public void Awake() {
        myTransform = transform;
    }

    private void Start() {

        // The array is created only once, so rings that start later do not erase slots that
        // earlier rings filled.
        if (MainMenu.powerUpStarted == null || MainMenu.powerUpStarted.Length == 0) {
            MainMenu.powerUpStarted = new CircularProgressBar[5];
        }

        if (myTransform.name == "PowerStarted1") {
            MainMenu.powerUpStarted_1 = gameObject;
            MainMenu.powerUpStarted[0] = MainMenu.powerUpStarted_1.GetComponent<CircularProgressBar>();
            MainMenu.powerUpStarted[0].gameObject.SetActive(false);
        }

        if (myTransform.name == "PowerStarted2") {
            MainMenu.powerUpStarted_2 = gameObject;
            MainMenu.powerUpStarted[1] = MainMenu.powerUpStarted_2.GetComponent<CircularProgressBar>();
            MainMenu.powerUpStarted[1].gameObject.SetActive(false);
        }

        if (myTransform.name == "PowerStarted3") {
            MainMenu.powerUpStarted_3 = gameObject;
            MainMenu.powerUpStarted[2] = MainMenu.powerUpStarted_3.GetComponent<CircularProgressBar>();
            MainMenu.powerUpStarted[2].gameObject.SetActive(false);
        }

        if (myTransform.name == "PowerStarted4") {
            MainMenu.powerUpStarted_4 = gameObject;
            MainMenu.powerUpStarted[3] = MainMenu.powerUpStarted_4.GetComponent<CircularProgressBar>();
            MainMenu.powerUpStarted[3].gameObject.SetActive(false);
        }

        if (myTransform.name == "PowerStarted5") {
            MainMenu.powerUpStarted_5 = gameObject;
            MainMenu.powerUpStarted[4] = MainMenu.powerUpStarted_5.GetComponent<CircularProgressBar>();
            MainMenu.powerUpStarted[4].gameObject.SetActive(false);
        }

    }

    IEnumerator RadialProgress(float time) {

        // With time 4, rate is 0.25, so a 0.5 second frame removes 0.125 of the ring. A time of 0
        // gives an infinite rate, which empties the ring on the first unpaused frame.
        float rate = 1.0f / time;

        float fill = 1.0f;
        while (fill > 0) {

            // Forcing fill to 0 ends the loop after this frame, so the ring hides on the next one.
            if (MainMenu.isGameOver || MainMenu.isEmergencyMode) {
                fill = 0;
            }

            // While the tips window is open, fill stays the same, which pauses the ring.
            if (MainMenu.showTipsWindowPowerUp == false) {
                fill -= Time.deltaTime * rate;
                time -= Time.deltaTime;                

                foreground.fillAmount = fill;                
            }            

            yield return 0;
        }

        gameObject.SetActive(false);

        // The fill is reset after hiding, so the next activation shows a full ring.
        foreground.fillAmount = 1f;
    }


    public void startCountdown(float timeToComplete) {
       StartCoroutine(RadialProgress(timeToComplete)); 
    }

}
