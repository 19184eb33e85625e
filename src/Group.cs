/*
 * Drives one tile of a falling grid. Each instance registers itself in the shared
 * DrawTexure.instanceDrawTexure.blox table by its scene name, rolls a random tile type, and from
 * then on stores that type in its GameObject name, sprite and collider. Every instance polls touch
 * and held-mouse input each frame, finds the tile under the pointer with Physics2D.OverlapPoint,
 * and hands that tile to OnBlockPressed. OnBlockPressed scores blue tiles, penalises red ones and
 * moves power tiles into the first free of four power-up slots, turning pressed tiles neutral so
 * their collider can no longer be hit. In FixedUpdate a tile that has left the grid border is
 * re-rolled and repositioned, and a shrunken tile is grown back to scale 100. Much of the state is
 * shared statics on MainMenu, Scoring and AchievementsData, so one tile's press changes how every
 * other tile behaves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Group : MonoBehaviour
{
    public Vector3 redPressedPosition;
    /// <summary>
    /// Cached in Awake. OnBlockPressed reads it from the pressed tile rather than from this one, so
    /// it must be set on every instance before input is handled.
    /// </summary>
    Transform myTransform;
    /// <summary>
    /// Sprite and collider are swapped together by setBlockProperties, neutralizeBlock and
    /// paintBlock. The collider's enabled state is what makes a tile pressable, since OverlapPoint
    /// does not find disabled colliders.
    /// </summary>
    SpriteRenderer mySpriteRenderer;
    BoxCollider2D myBoxCollider2D;
    /// <summary>
    /// May be absent; MoveBlock falls back to the transform when it is.
    /// </summary>
    Rigidbody2D myRigidbody2D;

    /// <summary>
    /// Position of the tile inside its group of eleven, 0 to 10, set by putBlockInArray from the
    /// scene name. spawnNext uses it to pick the reference tile for the new height.
    /// </summary>
    public int index;

    /// <summary>
    /// Stays false until the tile has passed the border and been re-rolled once in isValidGridPos.
    /// As a result the first-power tip is only shown for a respawned tile, never for one placed at
    /// scene start.
    /// </summary>
    bool isFirstPower = false;

    /// <summary>
    /// Caches components on the same GameObject. It must run before Start and before any
    /// setBlockProperties or neutralizeBlock call, because those use the sprite renderer and
    /// collider without null checks.
    /// </summary>
    public void Awake()
    {
        myTransform = transform;
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        myBoxCollider2D = GetComponent<BoxCollider2D>();
        myRigidbody2D = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        // Registration reads the scene name, for example Block2_3, so it has to happen before
        // setBlockProperties renames the object to a type name such as BlockBlue. Swapping these
        // two lines would leave the tile unregistered.
        putBlockInArray(this);
        int[] typeRange = GenerateBlockRandom();
        // GenerateBlockRandom returns an inclusive [min, max] pair. The +1 is needed because the
        // integer overload of Random.Range excludes its upper bound, so [3, 10] yields 3 through
        // 10.
        int blockType = UnityEngine.Random.Range(typeRange[0], typeRange[1] + 1);
        setBlockProperties(blockType);
    }

    void Update()
    {
        // While paused, at game over or while any tip window is up, input is ignored entirely.
        // Unlike the else branch below, the input axes are not reset here.
        if (MainMenu.isPaused || MainMenu.isGameOver || MainMenu.showTipsWindowDefault || MainMenu.showTipsWindowPowerUp)
        {
            return;
        }
        // Tips set enableTap to false. In that case, or while a restart is pending, the else
        // branch clears input state instead of handling presses.
        if (!MainMenu.isGameRestarted && MainMenu.enableTap)
        {
            // Every Group runs this loop, so one touch is tested by each tile. The early return on
            // BlockNeutral in OnBlockPressed, and the disabled collider of a handled tile, keep
            // the same tile from being handled more than once.
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    // The world point is truncated to Vector2, so the camera's depth does not
                    // affect the OverlapPoint test.
                    Vector2 touchPos = DrawTexure.gameObjectCamera.ScreenToWorldPoint(Input.GetTouch(i).position);
                    Collider2D colliderInTouch = Physics2D.OverlapPoint(touchPos);
                    // Only objects tagged Block count. The Group of the hit object is passed on,
                    // and it may be a different tile from the one running this Update.
                    if ((colliderInTouch != null) && colliderInTouch.gameObject.tag == "Block")
                    {
                        // Presses on tiles that are not yet inside the playfield are dropped here.
                        if (Grid.insideGameArea(touchPos))
                        {
                            OnBlockPressed(colliderInTouch.gameObject.GetComponent<Group>());
                            // Marks that the current pointer action has pressed a tile; the mark
                            // is cleared on mouse release below.
                            AchievementsData.isTapDancerAchievementSwipeUsed = true;
                        }
                    }
                }
            }

            // Releasing the mouse ends a drag. Resetting the sweeper counter here means the
            // 20-tile streak counted in OnBlockPressed has to happen within one continuous press.
            if (Input.GetMouseButtonUp(0))
            {
                AchievementsData.masterSweeperAchievementCounter = 0;
                AchievementsData.isTapDancerAchievementSwipeUsed = false;
            }

            //Check if tapped on block and we are inside play area
            if (Input.GetMouseButton(0))
                {
                    // GetMouseButton is true on every frame the button is held. Dragging across
                    // tiles therefore presses each one the pointer passes over, not just the one
                    // under the first click.
                    Vector2 mousePos = DrawTexure.gameObjectCamera.ScreenToWorldPoint(Input.mousePosition);
                    Collider2D hitCollider = Physics2D.OverlapPoint(mousePos);

                    if ((hitCollider != null) && hitCollider.gameObject.tag == "Block")
                    {
                        if (Grid.insideGameArea(mousePos))
                        {
                            OnBlockPressed(hitCollider.gameObject.GetComponent<Group>());
                            AchievementsData.isTapDancerAchievementSwipeUsed = true;
                        }
                    }
                }
        }
        else 
        {
            // Resets all axes and buttons for the current frame, and repeats on every frame that
            // taps stay disabled or a restart is pending.
            Input.ResetInputAxes();
            return;
        }
    }

    void FixedUpdate()
    {
        // Checks the border, respawns a tile that left it, and may open the first-power tip. It
        // runs before the rest of this physics step.
        isValidGridPos();

        // bloxToEnable holds power tiles whose press failed because every slot was full;
        // OnBlockPressed switched their colliders off. Whichever tile's FixedUpdate runs first
        // turns those colliders back on here, so the tile stays unpressable until a physics step
        // after the press.
        if (MainMenu.bloxToEnable != null && MainMenu.bloxToEnable.Count > 0)
        {
            for (int i = 0; i < MainMenu.bloxToEnable.Count; i++)
            {
                MainMenu.bloxToEnable[i].myBoxCollider2D.enabled = true;
                MainMenu.bloxToEnable.RemoveAt(i);
            }
        }

        // Grows a shrunken tile by 2 on x and y each physics step. A blue press sets scale 90,
        // which reaches 100 after five steps (92, 94, 96, 98, 100); the exact comparison then
        // stops growth, and z keeps the -5 set by the press. A value that steps past 100, such as
        // 99 to 101, is snapped to (100, 100, 100).
        if (myTransform.localScale.x != 100)
        {
            if (myTransform.localScale.x < 100)
            {
                myTransform.localScale = new Vector3(myTransform.localScale.x + 2, myTransform.localScale.y + 2, myTransform.localScale.z);
            }
            else
            {
                myTransform.localScale = new Vector3(100, 100, 100);
            }
        }
    }

    /// <summary>
    /// Both branches write the local position of this GameObject's transform directly; the tile is
    /// not moved through physics.
    /// </summary>
    public void MoveBlock(Vector3 newPosition) 
    {
        if (myRigidbody2D == null)
        {
            myTransform.localPosition = newPosition;
        } else
        {
            myRigidbody2D.transform.localPosition = newPosition;
        }
	}

    /// <summary>
    /// Vibrates only on devices that report vibration support. The caller in OnBlockPressed also
    /// checks MainMenu.vibrate first.
    /// </summary>
    public void Vibrate() 
    {
        if (SystemInfo.supportsVibration)
        {
            Handheld.Vibrate();
        }
    }

    /**
	 * 0 - none
	 * 1 - blue
	 * 2 - red
	 * 3 - power
	 * */
    public Group setBlockProperties(int blockType) 
	{
		// Codes 3 to 10 are the eight power types. The GameObject name set here is the type marker
		// that OnBlockPressed and isValidGridPos compare against. Each case acts only when the
		// name differs, so re-applying the current type does nothing, and codes outside 0 to 10
		// change nothing. The method returns this so a caller can chain.
		switch (blockType) {
		case 0:
			// A neutral tile keeps its collider size but has the collider disabled, so
			// OverlapPoint no longer finds it.
			if (name != "BlockNeutral") {
				name = "BlockNeutral";	
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [6];
				myBoxCollider2D.enabled = false;
			}
		break;
		case 1:
            if (name != "BlockBlue")
            {
                name = "BlockBlue";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[0];
                myBoxCollider2D.enabled = true;
                    // The collider is resized to the sprite size only when the two differ, so the
                    // hit area matches the drawn tile.
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
		break;
		case 2:
			if (name != "BlockRed") {
				name = "BlockRed";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [9]; //this is the red x texture
				myBoxCollider2D.enabled = true;
                    // The red tile's hit area is six sevenths of the sprite, so a press near its
                    // edge misses it. For example, a sprite size of (7, 7) gives a collider of (6,
                    // 6). The Vector2 is divided before it is multiplied.
                    if (myBoxCollider2D.size != mySpriteRenderer.size / 7 * 6)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size / 7 * 6;
                    }
			}
		break;
		case 3:
			// Cases 3 to 10 differ only in name and sprite index. Each one enables a full-size
			// collider, as the blue case does.
			if (name != "BlockSlow") {
				name = "BlockSlow";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [10];
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
			}
			break;
		case 4:
			if (name != "BlockBomb") {
				name = "BlockBomb";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [1];
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		case 5:
			if (name != "BlockBoost") {
				name = "BlockBoost";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [2];
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		case 6:
			if (name != "BlockMulti") {
				name = "BlockMulti";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [5]; //+
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		case 7:
			if (name != "BlockLock") {
				name = "BlockLock";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [4]; //padlock
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		case 8:
            if (name != "BlockPaint")
            {
                name = "BlockPaint";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[8];
                myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
            break;
        case 9:
			if (name != "BlockGet") {
				name = "BlockGet";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [3]; //G
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		case 10:
			if (name != "BlockOverClock") {
				name = "BlockOverClock";
				mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites [7]; //x2
				myBoxCollider2D.enabled = true;
                    if (myBoxCollider2D.size != mySpriteRenderer.size)
                    {
                        myBoxCollider2D.size = mySpriteRenderer.size;
                    }
            }
			break;
		default:
		break;
		}

        return this;
	}

    //sorts the power ups by slot index
    PowerUps[] sort(List<PowerUps> unsortedObjects)
    {
        // Insertion sort into a new list. Each item goes before the first already placed item with
        // a strictly greater slot, otherwise at the end, so items with equal slots keep their
        // input order. Slots 2, 0, 2, 1 come out as 0, 1, 2, 2, with the two 2s in their original
        // order. The input list is not changed.
        List<PowerUps> sortedObjects = new List<PowerUps>();
        bool objIsAdded;

        for (int i = 0; i < unsortedObjects.Count; i++)
        {
            objIsAdded = false;
            for (int j = 0; j < sortedObjects.Count; j++)
            {
                if (unsortedObjects[i].slot.CompareTo(sortedObjects[j].slot) < 0)
                {
                    sortedObjects.Insert(j, unsortedObjects[i]);
                    objIsAdded = true;
                    break;
                }
            }
            if (!objIsAdded)
                sortedObjects.Add(unsortedObjects[i]);
        }

        return sortedObjects.ToArray();
    }

    /// <summary>
    /// Claims the first unused of the four tagged slot objects, checked in order 0 to 3, by setting
    /// its isUsed flag, and returns its number; 5 means all four are used. With slots 0 and 1 used,
    /// slot 2 is marked and 2 is returned. Because calling it marks a slot, it cannot be used as a
    /// plain check.
    /// </summary>
    private int FindEmptySlotAndUseIt()
    {
        var slot0 = GameObject.FindGameObjectWithTag("EmptySlot0").GetComponent<PowerUps>();
        if (!slot0.isUsed)
        {
            slot0.isUsed = true;
            return 0;
        }

        var slot1 = GameObject.FindGameObjectWithTag("EmptySlot1").GetComponent<PowerUps>();
        if (!slot1.isUsed)
        {
            slot1.isUsed = true;
            return 1;
        }

        var slot2 = GameObject.FindGameObjectWithTag("EmptySlot2").GetComponent<PowerUps>();
        if (!slot2.isUsed)
        {
            slot2.isUsed = true;
            return 2;
        }

        var slot3 = GameObject.FindGameObjectWithTag("EmptySlot3").GetComponent<PowerUps>();
        if (!slot3.isUsed)
        {
            slot3.isUsed = true;
            return 3;
        }

        return 5;
    }

    /// <summary>
    /// Handles a press on the given tile, which can be any tile, not only the one whose Update saw
    /// the input. The type is read from the GameObject name, so the branches follow the names set
    /// by setBlockProperties. A name matching none of them, such as an unregistered scene name,
    /// falls through and does nothing.
    /// </summary>
    void OnBlockPressed(Group clicked)
    {
        // Neutral tiles end the press here. This also stops a tile already handled in this frame
        // from being handled again by another tile's Update.
        if (clicked.myTransform.name == "BlockNeutral") {
            return;
        }

        // The first non-neutral press of a level stores the current level time in totalPauseTime
        // and starts the music. Later tip-delay checks subtract this value from the level time.
        if (!MainMenu.isFirstClickPressed) {
            MainMenu.isFirstClickPressed = true;
            MainMenu.totalPauseTime = Time.timeSinceLevelLoad;
            if (DrawTexure.instanceDrawTexure.musicCtrl != null) {
                if (DrawTexure.instanceDrawTexure.musicCtrl.isActiveAndEnabled) {
                    DrawTexure.instanceDrawTexure.musicCtrl.Play();
                }
            }
        }

        // All eight power branches share one shape: drop the general power tip 3, try to claim a
        // slot, then either fly the power into that slot and neutralize the tile, or, with every
        // slot full, keep the tile with its collider off. They differ only in the power code
        // passed to replacePowerUpAnimated (1 to 8) and the tip shown (7 to 14).
        if(clicked.myTransform.name == "BlockSlow")
        {
            // Pressing any power counts as having seen the general power tip, so isValidGridPos
            // will not open tip 3 afterwards.
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            // The slot is claimed first; on success it stays marked used by this call.
            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                // Power code 1 here. The tile's world position is where the animation starts.
                SpawnerPowerUps.replacePowerUpAnimated(1, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                // Tip 7 pauses play: isGameStarted and enableTap go false, and the pause start is
                // kept in timeBeforePause.
                if (UserPrefs.doShowTip(7))
                {
                    // When more than 25 seconds of level time have passed beyond totalPauseTime
                    // and the accumulated delay, the delay grows by 5. For example, at level time
                    // 40 with totalPauseTime 5 and delay 0, 40 - 5 - 0 = 35 > 25, so the delay
                    // becomes 5.
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 7;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 7;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Slow.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                // With no free slot, tip 15 is shown while it is pending; after that the press
                // only plays the censor sound. Unlike the success path, tipToShow is not set for
                // tip 15.
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                // The tile keeps its power type and position. Disabling the collider and queuing
                // the tile in bloxToEnable makes it unpressable until FixedUpdate turns the
                // collider back on.
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow as the BlockSlow branch, with power code 2 and tip 8.
        if(clicked.myTransform.name == "BlockBomb")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(2, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(8))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 8;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 8;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Bomb.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 3 and tip 9.
        if (clicked.myTransform.name == "BlockBoost")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(3, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(9))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 9;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 9;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Boost.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 4 and tip 10.
        if(clicked.myTransform.name == "BlockMulti")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(4, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(10))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 10;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 10;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Multi.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 5 and tip 11.
        if(clicked.myTransform.name == "BlockLock")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(5, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(11))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 11;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 11;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Lock.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 6 and tip 12.
        if(clicked.myTransform.name == "BlockPaint")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(6, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(12))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 12;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 12;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Paint.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 7 and tip 13.
        if(clicked.myTransform.name == "BlockGet")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(7, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(13))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 13;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 13;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Get.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // Same flow, with power code 8 and tip 14.
        if(clicked.myTransform.name == "BlockOverClock")
        {
            if (UserPrefs.doShowTip(3))
            { //turn off power tip on first power click
                UserPrefs.skipTip(3);
            }

            var slot = FindEmptySlotAndUseIt();
            if (slot != 5)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapPowerSound();
                SpawnerPowerUps.replacePowerUpAnimated(8, slot, clicked.myTransform.position);
                neutralizeBlock(clicked);

                if (UserPrefs.doShowTip(14))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    MainMenu.tipToShow = 14;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 14;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().OverClock.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
            }
            else
            {
                if (UserPrefs.doShowTip(15))
                {
                    if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                    {
                        MainMenu.onBoardMessageDelay += 5f;
                    }
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 15;
                    DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().FullSlots.gameObject.SetActive(true);
                    DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                    MainMenu.showTipsWindowPowerUp = true;
                    MainMenu.isGameStarted = false;
                    MainMenu.enableTap = false;
                    MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
                }
                else
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playCensorSound();
                }
                clicked.myBoxCollider2D.enabled = false;
                MainMenu.bloxToEnable.Add(clicked);
            }
            return;
        }

        // A blue press scores one point at the tile's position and shrinks the tile for
        // FixedUpdate to grow back. It also adds to the clock-mode streak and to the boost, runs
        // the level check, and then turns the tile neutral.
        if(clicked.myTransform.name == "BlockBlue")
        {
            if (MainMenu.isMultiplierActive)
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playMultiplayerSound();
            }
            else
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playTapSound();
            }
            Scoring.inc(1, clicked.myTransform.position);
            clicked.myTransform.localScale = new Vector3(90, 90, -5);

            // In clock mode every blue press adds to the streak, but the achievement listener is
            // told only while that achievement is still locked.
            if (MainMenu.isAgainstTheClockMode)
            {
                AchievementsData.masterSweeperAchievementCounter++;
                if (!AchievementsData.is_achievements_Master_Sweeper_21)
                {
                    AchievementManager.achievementListener("Master Sweeper", AchievementsData.masterSweeperAchievementCounter);
                }

                // Every 20th press in one drag adds 3 seconds and restarts the count. A mouse
                // release, or a red press while the achievement is still locked, resets the count
                // earlier.
                if (AchievementsData.masterSweeperAchievementCounter >= 20) //covered the 20 x
                {
                    DrawTexure.instanceDrawTexure.audioCtrl.playSwipeSound();

                    MainMenu.timeAgainstTheClock += 3;
                    DrawTexure.ShowFlyingNumbers(3);
                    AchievementsData.masterSweeperAchievementCounter = 0;
                }
            }

            // While lock or overclock is active the boost is left unchanged.
            if (MainMenu.isLockActive || MainMenu.isOverclockActive)
            {
                //dont do anything
            }
            else
            {
                // The boost per press is 0.04 in clock mode and in normal play, and 0.02 in
                // emergency mode. Clock mode is checked first, so it wins if both mode flags are
                // set.
                if (MainMenu.isAgainstTheClockMode)
                {
                    MainMenu.boost += 0.04f;
                }
                else if (MainMenu.isEmergencyMode)
                {
                    MainMenu.boost += 0.02f;
                }
                else
                {
                    MainMenu.boost += 0.04f;
                }
            }

            Scoring.levelUp();

            neutralizeBlock(clicked);
            return;
        }

        // A red press costs a warning and breaks the clock-mode streak. It also lowers the boost
        // through normalModeWarning and, in clock mode, takes 10 seconds before the tile is
        // neutralized.
        if(clicked.myTransform.name == "BlockRed")
        {
            // While tip 4 is pending, the tutorial opens in place of the warning sound, vibration
            // and the 0.7 second red effect. The warning count and the penalties below still
            // apply.
            if (UserPrefs.doShowTip(4))
            {
                if (Time.timeSinceLevelLoad - MainMenu.totalPauseTime - MainMenu.onBoardMessageDelay > 25f)
                {
                    MainMenu.onBoardMessageDelay += 5f;
                }
                DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 4;
                DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Red.gameObject.SetActive(true);
                DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);

                MainMenu.showTipsWindowPowerUp = true;
                MainMenu.isGameStarted = false;
                MainMenu.enableTap = false;
                MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
            }
            else
            {
                DrawTexure.instanceDrawTexure.audioCtrl.playWarningSound();
                if (MainMenu.vibrate)
                {
                    Vibrate();
                }
                MainMenu.isRedPressed = true;
                // The coroutine is started by name on the DrawTexure instance, with 0.7 as its
                // argument.
                DrawTexure.instanceDrawTexure.StartCoroutine("RedforSeconds", 0.7f);
            }

            // Counted before the tap-out check below, which starts its 3-second timer only when
            // the count has just reached 1.
            Scoring.currentWarns++;

            //not yet locked in achievement or already on timer
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Master_Sweeper_21) {
                AchievementsData.masterSweeperAchievementCounter = 0;
                AchievementManager.achievementListener("Master Sweeper", AchievementsData.masterSweeperAchievementCounter);
            }

            //tapout achievement
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Tap_Out_02 && Scoring.currentWarns == 1 && !AchievementsData.isTapOutAchievementTimerActive){
                // Also requires that no tap-out timer is already running, so a second timer is not
                // started on top of the first.
                TimeUtils.startAchievementCoroutine(3, "tapoutAchievement");
            }

            // The size of the boost cut depends on the bar display at the moment of the press; see
            // normalModeWarning.
            normalModeWarning(MainMenu.GetBarDisplay());

            if (MainMenu.isAgainstTheClockMode)
            {
                // Clock mode loses 10 seconds per red press, shown as -10.
                MainMenu.timeAgainstTheClock -= 10;
                DrawTexure.ShowFlyingNumbers(-10);
            }

            neutralizeBlock(clicked);
            return;
        }

    }

    /// <summary>
    /// Static so any code can clear a tile. It renames the tile BlockNeutral, shows sprite 6 and
    /// disables the collider, leaving collider size and position unchanged. The bomb sound plays on
    /// every call while MainMenu.isBombActive is set, ordinary presses included.
    /// </summary>
    public static void neutralizeBlock(Group block) 
	{
		if (MainMenu.isBombActive) {
			DrawTexure.instanceDrawTexure.audioCtrl.playBombSound ();
		}
		block.name = "BlockNeutral";
		block.mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[6];
		block.myBoxCollider2D.enabled = false;
	}

    /// <summary>
    /// Turns any tile blue, as setBlockProperties(1) does, but without the name check, so it also
    /// reapplies sprite and collider to a tile that is already blue. It follows the same bomb-sound
    /// rule as neutralizeBlock.
    /// </summary>
    public static void paintBlock(Group block)
    {
        if (MainMenu.isBombActive)
        {
            DrawTexure.instanceDrawTexure.audioCtrl.playBombSound();
        }
        block.name = "BlockBlue";
        block.mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[0];
        block.myBoxCollider2D.enabled = true;
        if (block.myBoxCollider2D.size != block.mySpriteRenderer.size)
        {
            block.myBoxCollider2D.size = block.mySpriteRenderer.size;
        }
    }

    /// <summary>
    /// Returns false after respawning a tile whose rounded position is outside the grid border, and
    /// true otherwise. The true path may also open the first-power tutorial.
    /// </summary>
    bool isValidGridPos()
    {
        if (!Grid.insideBorder(Grid.roundVec2(myTransform.position)))
        {   
            // A blue tile leaving the grid was never pressed, since a pressed tile becomes
            // neutral. In clock mode, while that achievement is locked, the Virtuoso run is marked
            // as missed and its score reset.
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Virtuoso_28 && gameObject.name.Equals("BlockBlue"))
            {
                AchievementsData.isFriendlyBlockMissed = true;
                AchievementsData.virtuosoTempScore = 0;
            }

            // Re-rolls the type and moves the tile relative to a first-group tile, as described in
            // spawnNext.
            spawnNext(this);

            isFirstPower = true; //indicator that power has fully appeared and power tip can be shown if needed
            return false;
        }
        //first power and it's a power tip
        if (UserPrefs.doShowTip(3) && isFirstPower && !MainMenu.isGameOver && MainMenu.isGameStarted && Grid.insideFirstRow(myTransform.position) && (gameObject.name.Equals("BlockSlow") || gameObject.name.Equals("BlockBomb") || gameObject.name.Equals("BlockBoost") || gameObject.name.Equals("BlockMulti") || gameObject.name.Equals("BlockLock") || gameObject.name.Equals("BlockPaint") || gameObject.name.Equals("BlockGet") || gameObject.name.Equals("BlockOverClock")))
        {
            // Fires for a power tile in the first grid row while tip 3 is pending and play is
            // running. Setting isGameStarted false below keeps it from firing again on the next
            // physics step. Unlike the press tips, this path raises the onboarding delay by 5
            // without a time check.
            mySpriteRenderer.sortingLayerName = "Default"; //used to show first power on top of everything

            MainMenu.onBoardMessageDelay += 5f;
            // The tutorial is handed this tile's renderer as the power to show.
            DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().shownPower = mySpriteRenderer;
            DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().tipNumber = 3;
            DrawTexure.instanceDrawTexure.Tutorial.GetComponent<OnBoardingController>().Powers.gameObject.SetActive(true);
            DrawTexure.instanceDrawTexure.Tutorial.gameObject.SetActive(true);
            
            MainMenu.showTipsWindowPowerUp = true;
            MainMenu.isGameStarted = false;
            MainMenu.enableTap = false;
            MainMenu.timeBeforePause = Time.timeSinceLevelLoad;
        }

        return true;
    }

    /// <summary>
    /// Lowers the boost after a red press by an amount taken from r = 1 - currentBarDisplay. Above
    /// 0.8 it subtracts r - 0.65, so bar 0.1 gives r 0.9 and a cut of 0.25. For r above 0.25 up to
    /// 0.39 it subtracts r - 0.25, so bar 0.7 gives 0.05. At 0.25 or less it subtracts nothing.
    /// Between 0.39 and 0.8 it also subtracts r - 0.25, so bar 0.5 gives 0.25.
    /// </summary>
    public void normalModeWarning(float currentBarDisplay) 
	{
	    if ((1 - currentBarDisplay) > 0.8f) //clocks goes really fast (after 17 level)
	    {
	        MainMenu.boost -= (1 - currentBarDisplay - 0.65f);
	    }
	    else if((1 - currentBarDisplay) <= 0.39f) //the clock is in normal mode (unitl 17th level)
	    {
	        if ((1 - currentBarDisplay) > 0.25f) //and it's not in fast mode yet
	        {
	            MainMenu.boost -= (1 - currentBarDisplay - 0.25f);
	        }
        }
	    else //towards the end of normal mode the clock goes slower so that we could increase the speed later on
	    {
	        MainMenu.boost -= (1 - currentBarDisplay - 0.25f); 
        }
    }

	/// <summary>
	/// Returns an inclusive [min, max] type range for the caller's Random.Range. With 65% chance
	/// the tile is a single colour: red (2) with 55% up to level 12 and 60% after, otherwise blue
	/// (1). In the other 35%, 5% of the time it is the power range 3 to 10, otherwise neutral 0. At
	/// level 12 or below that gives red 35.75%, blue 29.25%, neutral 33.25% and power 1.75%, each
	/// power taking one eighth of the power share.
	/// </summary>
	public int[] GenerateBlockRandom()
    {

        int[] randoms = new int[2];
        if (UnityEngine.Random.value <= .65)
        {
            if (Scoring.level <= 12)
            {
                if (UnityEngine.Random.value <= .55f)
                {
                    randoms[0] = 2;
                    randoms[1] = 2;
                    return randoms;
                }
                else
                {
                    randoms[0] = 1;
                    randoms[1] = 1;
                    return randoms;
                }
            }
            else
            { //numbers changed to raise difficulty of the overall game
                if (UnityEngine.Random.value <= .6f)
                {
                    randoms[0] = 2;
                    randoms[1] = 2;
                }
                else
                {
                    randoms[0] = 1;
                    randoms[1] = 1;
                }
                return randoms;
            }
        }
        else
        {
            if (UnityEngine.Random.value <= 0.05f)
            {
                randoms[0] = 3;
                randoms[1] = 10;
            }
            else
            {
                randoms[0] = 0;
                randoms[1] = 0; //Changed it to have no tiles
            }
            return randoms;
        }

    }

	//Spawn something different at the bottom
	public void spawnNext(Group block)
    {
        // Recycles a tile with a new type from the same distribution as Start. x is kept, and y is
        // placed 252 above the tile at blox[index + 1], with index 10 wrapping to blox[0]. Since
        // index is 0 to 10 in every group, the reference is always one of the first eleven
        // entries, Block1_0 to Block1_10; a tile with index 4 is placed relative to blox[5]. Those
        // entries must be registered before any tile respawns.
        int[] typeRange = GenerateBlockRandom();
        int blockType = UnityEngine.Random.Range(typeRange[0], typeRange[1] + 1);
        block.setBlockProperties(blockType);
        block.MoveBlock(new Vector3(block.transform.localPosition.x, DrawTexure.instanceDrawTexure.blox[block.index == 10 ? 0 : block.index + 1].transform.localPosition.y + 252, 0));
    }

    /// <summary>
    /// Maps a scene name BlockR_C (R from 1 to 4, C from 0 to 10) to index C and to entry (R - 1) *
    /// 11 + C of the shared blox table, so Block3_4 gets index 4 and entry 26. Names outside that
    /// pattern register nothing and leave index at its serialized value. The blox table must hold
    /// at least 44 entries.
    /// </summary>
    void putBlockInArray(Group block) 
	{
		switch(block.name) {
		case "Block1_0":
			block.index = 0;
			DrawTexure.instanceDrawTexure.blox[0] = block;
		break;
		case "Block1_1":
			block.index = 1;
			DrawTexure.instanceDrawTexure.blox[1] = block;
		break;
		case "Block1_2":
			block.index = 2;
			DrawTexure.instanceDrawTexure.blox[2] = block;
		break;
		case "Block1_3":
			block.index = 3;
			DrawTexure.instanceDrawTexure.blox[3] = block;
		break;
		case "Block1_4": 
			block.index = 4;
			DrawTexure.instanceDrawTexure.blox[4] = block;
		break;
		case "Block1_5": 
			block.index = 5;
			DrawTexure.instanceDrawTexure.blox[5] = block;
		break;
		case "Block1_6": 
			block.index = 6;
			DrawTexure.instanceDrawTexure.blox[6] = block;
		break;
		case "Block1_7":
			block.index = 7;
			DrawTexure.instanceDrawTexure.blox[7] = block;
		break;
		case "Block1_8": 
			block.index = 8;
			DrawTexure.instanceDrawTexure.blox[8] = block;
		break;
		case "Block1_9": 
			block.index = 9;
			DrawTexure.instanceDrawTexure.blox[9] = block;
		break;
		case "Block1_10": 
			block.index = 10;
			DrawTexure.instanceDrawTexure.blox[10] = block;
		break;
		case "Block2_0":
			block.index = 0;
			DrawTexure.instanceDrawTexure.blox[11] = block;
		break;
		case "Block2_1":
			block.index = 1;
			DrawTexure.instanceDrawTexure.blox[12] = block;
		break;
		case "Block2_2":
			block.index = 2;
			DrawTexure.instanceDrawTexure.blox[13] = block;
		break;
		case "Block2_3":
			block.index = 3;
			DrawTexure.instanceDrawTexure.blox[14] = block;
		break;
		case "Block2_4": 
			block.index = 4;
			DrawTexure.instanceDrawTexure.blox[15] = block;
		break;
		case "Block2_5": 
			block.index = 5;
			DrawTexure.instanceDrawTexure.blox[16] = block;
		break;
		case "Block2_6": 
			block.index = 6;
			DrawTexure.instanceDrawTexure.blox[17] = block;
		break;
		case "Block2_7":
			block.index = 7;
			DrawTexure.instanceDrawTexure.blox[18] = block;
		break;
		case "Block2_8": 
			block.index = 8;
			DrawTexure.instanceDrawTexure.blox[19] = block;
		break;
		case "Block2_9": 
			block.index = 9;
			DrawTexure.instanceDrawTexure.blox[20] = block;
		break;
		case "Block2_10": 
			block.index = 10;
			DrawTexure.instanceDrawTexure.blox[21] = block;
		break;
		case "Block3_0":
			block.index = 0;
			DrawTexure.instanceDrawTexure.blox[22] = block;
		break;
		case "Block3_1":
			block.index = 1;
			DrawTexure.instanceDrawTexure.blox[23] = block;
			break;
		case "Block3_2":
			block.index = 2;
			DrawTexure.instanceDrawTexure.blox[24] = block;
		break;
		case "Block3_3":
			block.index = 3;
			DrawTexure.instanceDrawTexure.blox[25] = block;
		break;
		case "Block3_4":
			block.index = 4;
			DrawTexure.instanceDrawTexure.blox[26] = block;
		break;
		case "Block3_5":
			block.index = 5;
			DrawTexure.instanceDrawTexure.blox[27] = block;
		break;
		case "Block3_6":
			block.index = 6;
			DrawTexure.instanceDrawTexure.blox[28] = block;
		break;
		case "Block3_7":
			block.index = 7;
			DrawTexure.instanceDrawTexure.blox[29] = block;
		break;
		case "Block3_8":
			block.index = 8;
			DrawTexure.instanceDrawTexure.blox[30] = block;
		break;
		case "Block3_9":
			block.index = 9;
			DrawTexure.instanceDrawTexure.blox[31] = block;
		break;
		case "Block3_10":
			block.index = 10;
			DrawTexure.instanceDrawTexure.blox[32] = block;
		break;
		case "Block4_0":
			block.index = 0;
			DrawTexure.instanceDrawTexure.blox[33] = block;
		break;
		case "Block4_1":
			block.index = 1;
			DrawTexure.instanceDrawTexure.blox[34] = block;
			break;
		case "Block4_2":
			block.index = 2;
			DrawTexure.instanceDrawTexure.blox[35] = block;
		break;
		case "Block4_3":
			block.index = 3;
			DrawTexure.instanceDrawTexure.blox[36] = block;
		break;
		case "Block4_4":
			block.index = 4;
			DrawTexure.instanceDrawTexure.blox[37] = block;
		break;
		case "Block4_5":
			block.index = 5;
			DrawTexure.instanceDrawTexure.blox[38] = block;
		break;
		case "Block4_6":
			block.index = 6;
			DrawTexure.instanceDrawTexure.blox[39] = block;
		break;
		case "Block4_7":
			block.index = 7;
			DrawTexure.instanceDrawTexure.blox[40] = block;
		break;
		case "Block4_8":
			block.index = 8;
			DrawTexure.instanceDrawTexure.blox[41] = block;
		break;
		case "Block4_9":
			block.index = 9;
			DrawTexure.instanceDrawTexure.blox[42] = block;
		break;
		case "Block4_10":
			block.index = 10;
			DrawTexure.instanceDrawTexure.blox[43] = block;
		break;
		default:
		break;
		}
	}
}
