/*
 * Scrolls this object down each frame at the shared Scoring speed while the game is started and
 * unpaused, and applies any speed change flagged through Scoring.speedChanged.
 */
using UnityEngine;

public class GroupControler : MonoBehaviour {
    private Transform myTransform;

    public void Awake() {
        myTransform = GetComponent<Transform>();
    }

    private void Update() {
        if (!MainMenu.isPaused && MainMenu.isGameStarted) {
            myTransform.Translate(Vector3.down * Scoring.speed * Time.smoothDeltaTime);
        }

        if (Scoring.speedChanged) {
            if (MainMenu.isSlowActive) {
                Scoring.speedBeforeSlow = Scoring.speed;
                if (MainMenu.isAgainstTheClockMode) {
                    Scoring.speed = MainMenu.startSpeed;
                } else {
                    Scoring.speed = 2f;
                }
            } else if (Scoring.speedBeforeSlow > 0f) {
                Scoring.speed = Scoring.speedBeforeSlow;
                Scoring.speedBeforeSlow = 0f;
            } else if (Scoring.speed <= 4f) {
                Scoring.speed += 0.5f;
            }
            Scoring.speedChanged = false;
        }
    }
}
