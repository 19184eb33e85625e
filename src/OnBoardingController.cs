/*
 * Runs the onboarding tip panels. tipNumber selects which child panel OnEnable opens. Tips 0, 1
 * and 5 form the opening sequence, which Ok advances 0 to 1 to 5 before closing. Every other
 * number is a single power-up tip that Ok closes and that also resumes the game. Skip marks every
 * tip as seen and closes whatever is open. Closing writes pause timing, tap blocking and message
 * state into MainMenu statics and starts a short tap-blocking coroutine on the DrawTexure
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnBoardingController : MonoBehaviour
{
    /// <summary>
    /// Tip numbers that DrawTexure opens by name: the Welcome panel at the start and the Swipe
    /// panel of the power-ups tip.
    /// </summary>
    public enum Tip
    {
        DEFAULT = 0,
        POWERUPS = 2
    }

    public GameObject Welcome;
    public GameObject BoostMeter;
    public GameObject Swipe;
    public GameObject Powers;
    public GameObject Red;
    public GameObject Timer;
    public GameObject Level;
    public GameObject Slow;
    public GameObject Bomb;
    public GameObject Boost;
    public GameObject Multi;
    public GameObject Lock;
    public GameObject Paint;
    public GameObject Get;
    public GameObject OverClock;
    public GameObject FullSlots;
    public GameObject Emergency;
    public GameObject Advance;
    public GameObject Expert;
    /// <summary>
    /// Captured in Start and written back in OnDisable, so the menu pad returns to its place each
    /// time the tips close.
    /// </summary>
    private Vector3 menuPadOriginalPosition;
    public Image menuPad;
    public GameObject timeDefault;
    public GameObject timePointer;
    public GameObject levelDefault;
    public GameObject levelPointer;
    public GameObject levelParent;

    /// <summary>
    /// Selects the panel: 0 is Welcome, 1 the boost meter, 5 the timer, and 2 to 4 and 6 to 18 the
    /// power-up tips. Numbers outside 0 to 18 open nothing.
    /// </summary>
    public int tipNumber = 0;
    public SpriteRenderer shownPower;

    /// <summary>
    /// Holds the raised sibling index of the time or level element. Ok and Skip subtract the same
    /// 100 from it to put the element back. For example, index 3 is stored as 103 and restored to
    /// 3.
    /// </summary>
    private int index = 0;

    void Start()
    {
        menuPadOriginalPosition = menuPad.gameObject.transform.localPosition;
        // Shows the tips only when default tips are enabled, the game was not restarted and tip 0
        // has not been skipped. Showing them also blocks taps.
        if (MainMenu.showTipsWindowDefault)
        {
            if (!MainMenu.isGameRestarted && UserPrefs.doShowTip(0))
            {
                gameObject.SetActive(true);
                MainMenu.enableTap = false;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        switch (tipNumber)
        {
            case 0:
                Welcome.gameObject.SetActive(true);
                break;
            case 1:
                BoostMeter.gameObject.SetActive(true);
                break;
            case 2:
                Swipe.gameObject.SetActive(true);
                break;
            case 3:
                Powers.gameObject.SetActive(true);
                break;
            case 4:
                Red.gameObject.SetActive(true);
                break;
            case 5:
                Timer.gameObject.SetActive(true);
                timePointer.gameObject.SetActive(true);
                index = timeDefault.GetComponent<Transform>().GetSiblingIndex();
                // Moving the element 100 places later among its siblings brings it to the front of
                // the UI draw order, above the tip overlay.
                index = index + 100;
                timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
                break;
            case 6:
                Level.gameObject.SetActive(true);
                levelPointer.gameObject.SetActive(true);
                index = levelDefault.GetComponent<Transform>().GetSiblingIndex();
                index = index + 100;
                levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
                // Reparenting to the DrawTexure canvas happens after the index is raised. Closing
                // reverses the order by reparenting to levelParent before restoring the index,
                // because a sibling index is relative to the current parent.
                levelDefault.GetComponent<Transform>().SetParent(DrawTexure.instanceDrawTexure.canvas.transform);
                break;
            case 7:
                Slow.gameObject.SetActive(true);
                break;
            case 8:
                Bomb.gameObject.SetActive(true);
                break;
            case 9:
                Boost.gameObject.SetActive(true);
                break;
            case 10:
                Multi.gameObject.SetActive(true);
                break;
            case 11:
                Lock.gameObject.SetActive(true);
                break;
            case 12:
                Paint.gameObject.SetActive(true);
                break;
            case 13:
                Get.gameObject.SetActive(true);
                break;
            case 14:
                OverClock.gameObject.SetActive(true);
                break;
            case 15:
                FullSlots.gameObject.SetActive(true);
                break;
            case 16:
                Emergency.gameObject.SetActive(true);
                break;
            case 17:
                Advance.gameObject.SetActive(true);
                break;
            case 18:
                Expert.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    void OnDisable()
    {
        menuPad.gameObject.transform.localPosition = menuPadOriginalPosition;
    }

    public void Ok()
    {
        // The opening sequence chains its panels inside this component. Every other tip closes on
        // one press.
        if (tipNumber == 0 || tipNumber == 1 || tipNumber == 5)
        {
            switch (tipNumber)
            {
                case 0:
                    Welcome.gameObject.SetActive(false);
                    BoostMeter.gameObject.SetActive(true);
                    tipNumber = 1;
                    // Records tip 0 as seen so Start will not show the sequence again.
                    UserPrefs.skipTip(0);
                    break;
                case 1:
                    BoostMeter.gameObject.SetActive(false);
                    Timer.gameObject.SetActive(true);
                    timePointer.gameObject.SetActive(true);
                    index = timeDefault.GetComponent<Transform>().GetSiblingIndex();
                    index = index + 100;
                    timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
                    tipNumber = 5;
                    UserPrefs.skipTip(1);
                    break;
                case 5:
                    // Ending the sequence blocks taps briefly, stamps the pause time and turns off
                    // both tip flags. It also sets the bottom message to the localized
                    // tap_to_start text and moves the moving messages 126 and the timer 72 below
                    // their stored positions.
                    UserPrefs.skipTip(5);
                    DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f));
                    MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
                    MainMenu.showTipsWindowDefault = false;
                    MainMenu.showTipsWindowPowerUp = false;
                    MainMenu.message_down = MainMenu.LMan.getString("tap_to_start");
                    DrawTexure.instanceDrawTexure.movingDownMessages.GetComponent<RectTransform>().localPosition = new Vector3(MainMenu.movingDownMessagesPosition.x, MainMenu.movingDownMessagesPosition.y - 126f, 0);
                    DrawTexure.instanceDrawTexure.Timer.GetComponent<RectTransform>().localPosition = new Vector3(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 72f, 0);
                    MainMenu.showMovingDownMessage = true;
                    Timer.gameObject.SetActive(false);
                    // Undoes the +100 from case 1 or OnEnable, using the same stored index.
                    index = index - 100;
                    timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
                    timePointer.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (tipNumber)
            {
                case 2:
                    Swipe.gameObject.SetActive(false);
                    break;
                case 3:
                    // Puts the shown power sprite back on the Block sorting layer when its tip
                    // closes.
                    shownPower.sortingLayerName = "Block";
                    Powers.gameObject.SetActive(false);
                    break;
                case 4:
                    Red.gameObject.SetActive(false);
                    break;
                case 6:
                    Level.gameObject.SetActive(false);
                    index = index - 100;
                    levelDefault.GetComponent<Transform>().SetParent(levelParent.transform);
                    levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
                    levelPointer.gameObject.SetActive(false);
                    break;
                case 7:
                    Slow.gameObject.SetActive(false);
                    break;
                case 8:
                    Bomb.gameObject.SetActive(false);
                    break;
                case 9:
                    Boost.gameObject.SetActive(false);
                    break;
                case 10:
                    Multi.gameObject.SetActive(false);
                    break;
                case 11:
                    Lock.gameObject.SetActive(false);
                    break;
                case 12:
                    Paint.gameObject.SetActive(false);
                    break;
                case 13:
                    Get.gameObject.SetActive(false);
                    break;
                case 14:
                    OverClock.gameObject.SetActive(false);
                    break;
                case 15:
                    FullSlots.gameObject.SetActive(false);
                    break;
                case 16:
                    Emergency.gameObject.SetActive(false);
                    break;
                case 17:
                    Advance.gameObject.SetActive(false);
                    // Closing the Advance or Expert tip also sets the starting speed, to 2.5 or 3.
                    MainMenu.startSpeed = 2.5f;
                    break;
                case 18:
                    Expert.gameObject.SetActive(false);
                    MainMenu.startSpeed = 3f;
                    break;
                default:
                    break;
            }
            UserPrefs.skipTip(tipNumber);
            DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f));
            // Adds the time spent on the tip to the total pause. For example, timeBeforePause 40
            // and a close at 46 add 6 seconds.
            MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
            MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
            MainMenu.showTipsWindowPowerUp = false;
            gameObject.SetActive(false);
            // Resumes play after a power-up tip. The opening sequence instead leaves the game
            // waiting for a tap.
            MainMenu.isGameStarted = true;
        }
    }

    public void Skip()
    {
        // Skipping the opening sequence applies the same end steps as Ok case 5, but marks every
        // tip as seen.
        if (tipNumber == 0 || tipNumber == 1 || tipNumber == 5)
        {
            UserPrefs.skipAllTips();
            DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f));
            MainMenu.message_down = MainMenu.LMan.getString("tap_to_start");
            DrawTexure.instanceDrawTexure.movingDownMessages.GetComponent<RectTransform>().localPosition = new Vector3(MainMenu.movingDownMessagesPosition.x, MainMenu.movingDownMessagesPosition.y - 126f, 0);
            DrawTexure.instanceDrawTexure.Timer.GetComponent<RectTransform>().localPosition = new Vector3(MainMenu.timerPosition.x, MainMenu.timerPosition.y - 72f, 0);
            MainMenu.showMovingDownMessage = true;
            MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
            MainMenu.showTipsWindowDefault = false;
            MainMenu.showTipsWindowPowerUp = false;
            Welcome.gameObject.SetActive(false);
            BoostMeter.gameObject.SetActive(false);
            Timer.gameObject.SetActive(false);
            // Only tip 5 raised the time element, so only then is its index restored.
            if (tipNumber == 5)
            {
                index = index - 100;
                timeDefault.GetComponent<Transform>().SetSiblingIndex(index);
                timePointer.gameObject.SetActive(false);
            }
            gameObject.SetActive(false);
        }
        else
        {
            if (shownPower != null)
            {
                shownPower.gameObject.layer = LayerMask.NameToLayer("Block");
            }
            UserPrefs.skipAllTips();
            if (tipNumber == 3)
            {
                shownPower.sortingLayerName = "Block";
            }
            if (tipNumber == 6)
            {
                index = index - 100;
                levelDefault.GetComponent<Transform>().SetParent(levelParent.transform);
                levelDefault.GetComponent<Transform>().SetSiblingIndex(index);
                levelPointer.gameObject.SetActive(false);
            }
            // Hides every power-up panel whichever one is open, so none stays visible after
            // skipping.
            Swipe.gameObject.SetActive(false);
            Powers.gameObject.SetActive(false);
            Red.gameObject.SetActive(false);
            Level.gameObject.SetActive(false);
            Slow.gameObject.SetActive(false);
            Bomb.gameObject.SetActive(false);
            Boost.gameObject.SetActive(false);
            Multi.gameObject.SetActive(false);
            Lock.gameObject.SetActive(false);
            Paint.gameObject.SetActive(false);
            Get.gameObject.SetActive(false);
            OverClock.gameObject.SetActive(false);
            FullSlots.gameObject.SetActive(false);
            Emergency.gameObject.SetActive(false);
            Advance.gameObject.SetActive(false);
            Expert.gameObject.SetActive(false);
            DrawTexure.instanceDrawTexure.StartCoroutine(PauseforSecondsDisableTap(0.2f));
            MainMenu.totalPauseTime += Time.timeSinceLevelLoad - MainMenu.timeBeforePause;
            MainMenu.gamePauseTime = Time.timeSinceLevelLoad;
            MainMenu.showTipsWindowPowerUp = false;
            gameObject.SetActive(false);
            MainMenu.isGameStarted = true;
        }
    }

    /// <summary>
    /// Blocks taps for waitTime seconds of real time, so timeScale does not affect the wait. Ok and
    /// Skip start it on the DrawTexure instance because this GameObject is deactivated right after,
    /// which would stop a coroutine running on this component.
    /// </summary>
    IEnumerator PauseforSecondsDisableTap(float waitTime)
    {
        MainMenu.enableTap = false;
        var pauseEndTime = Time.realtimeSinceStartup + waitTime;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        MainMenu.enableTap = true;

    }
}
