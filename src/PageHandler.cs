/*
 * Pages through four tutorial pages, with exactly one page active at a time. Page changes come
 * from button handlers or from a horizontal touch swipe detected in Update. Going past either end
 * wraps around: left from page 1 shows page 4 and right from page 4 shows page 1. backToMenu loads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PageHandler : MonoBehaviour
{

    public enum SwipeDirection
    {
        Right,
        Left
    }

    /// <summary>
    /// Static event raised once per horizontal swipe. Update turns pages by swipe only when at
    /// least one handler is subscribed.
    /// </summary>
    public static event System.Action<SwipeDirection> Swipe;

    public GameObject Page1;
    public GameObject Page2;
    public GameObject Page3;
    public GameObject Page4;
    /// <summary>
    /// Holds the current page, 1 to 4. setPageActive brings values outside that range back into it.
    /// </summary>
    public int pageNumer = 1;
    Texture2D tex;

    bool swiping;
    bool eventSent;
    Vector2 lastPosition;

    void Start()
    {
        pageNumer = 1;
        Page1.SetActive(true);
        Page2.SetActive(false);
        Page3.SetActive(false);
        Page4.SetActive(false);
    }

    public void OnGUI()
    {
    }

    public void pressRight()
    {
        pageNumer++;
        setPageActive(pageNumer);
    }

    private void moveRight(GameObject page)
    {
    }


    public void backToMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void pressLeft()
    {
        pageNumer--;
        setPageActive(pageNumer);
    }

    private void setPageActive(int pageNumber)
    {
        // 0 means left from page 1, so it wraps to page 4. Any other value outside 1 to 4, such as
        // 5 after page 4, wraps to page 1.
        switch (pageNumber)
        {
            case 0:
                Page1.SetActive(false);
                Page2.SetActive(false);
                Page3.SetActive(false);
                Page4.SetActive(true);
                pageNumer = 4;
                break;
            case 1:
                Page1.SetActive(true);
                Page2.SetActive(false);
                Page3.SetActive(false);
                Page4.SetActive(false);
                break;
            case 2:
                Page1.SetActive(false);
                Page2.SetActive(true);
                Page3.SetActive(false);
                Page4.SetActive(false);
                break;
            case 3:
                Page1.SetActive(false);
                Page2.SetActive(false);
                Page3.SetActive(true);
                Page4.SetActive(false);
                break;
            case 4:
                Page1.SetActive(false);
                Page2.SetActive(false);
                Page3.SetActive(false);
                Page4.SetActive(true);
                break;
            default:
                Page1.SetActive(true);
                Page2.SetActive(false);
                Page3.SetActive(false);
                Page4.SetActive(false);
                pageNumer = 1;
                break;
        }
    }

    void Update()
    {

        if (Input.touchCount == 0)
        {
            return;
        }
        // The first moving frame records the start position and returns. A later moving frame
        // compares positions and fires at most once. A frame with no movement resets both flags
        // for the next swipe.
        if (Input.GetTouch(0).deltaPosition.sqrMagnitude != 0)
        {
            if (!swiping)
            {
                swiping = true;
                lastPosition = Input.GetTouch(0).position;
                return;
            }
            else if (!eventSent)
            {
                if (Swipe != null)
                {
                    Vector2 delta = Input.GetTouch(0).position - lastPosition;
                    // Only horizontal-dominant motion turns a page. Vertical motion still sets
                    // eventSent, so it uses up the swipe.
                    if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                    {
                        if (delta.x > 0)
                        {
                            // right
                            Swipe(SwipeDirection.Right);
                            pressRight();
                        }
                        else
                        {
                            // left
                            Swipe(SwipeDirection.Left);
                            pressLeft();
                        }
                    }
                    eventSent = true;
                }
            }
        }
        else
        {
            swiping = false;
            eventSent = false;
        }
    }
}
