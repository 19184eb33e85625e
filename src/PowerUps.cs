/*
 * Drives the power-up tiles that sit in numbered slots. Each frame it turns touches and left
 * clicks into world points, and a hit on a collider tagged PowerUp inside the power-up area goes
 * to OnBlockPressed, which picks a branch by the clicked object's name. Each branch checks
 * blocking flags on MainMenu, plays a sound, frees the EmptySlot object of the same slot, hides
 * the tile, applies its effect through the static methods below and updates AchievementsData
 * counters in against-the-clock mode. setPowerUpProperties turns a tile into one of eight kinds,
 * and Update slides each tile toward its slot's spawner.
 */
using UnityEngine;
public class PowerUps : MonoBehaviour
{
    /// <summary>
    /// Index into SpawnerPowerUps.spawnersPowerUp that Update moves this tile toward, and the
    /// suffix of the EmptySlot tag that OnBlockPressed looks up to free the slot.
    /// </summary>
    public int slot;
    /// <summary>
    /// Cleared on the EmptySlot object of the same slot each time a power-up in that slot is spent.
    /// </summary>
    public bool isUsed;
    private SpriteRenderer mySpriteRenderer;
    private BoxCollider2D myBoxCollider2D;

    /// <summary>
    /// Caches the renderer and collider that disableImage, enableImage and setPowerUpProperties
    /// write to; those calls would hit null references if made before Awake has run.
    /// </summary>
    public void Awake()
    {
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        myBoxCollider2D = GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Applies the power-up named by clicked.transform.name, the name setPowerUpProperties
    /// assigned. EmptySlot names and unknown names do nothing beyond the Power User check. Most
    /// branches return early with no effect while their blocking flags are set, the same flags
    /// setPowerUpProperties uses to dim the sprite, so a dimmed tile stays in its slot. The method
    /// works only through the clicked argument and static state, not through the instance it is
    /// called on.
    /// </summary>
    void OnBlockPressed(PowerUps clicked)
    {

        // Runs on every press, before the name checks and guards, so it reports the Power User
        // counter as it stood before this press; the branches below increment it afterwards, for
        // the next report.
        if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
        {
            AchievementManager.achievementListener("Power User",
                AchievementsData.powerUserAchievementCounter);
        }

        if (clicked.transform.name.StartsWith("EmptySlot"))
            return;

        if (clicked.transform.name == "PowerUpSlow")
        {
            // Slow cannot stack: while a slow is running or emergency mode is on, the press is
            // ignored and the tile stays.
            if (MainMenu.isSlowActive || MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playSlowSound();

            // Frees the slot by clearing isUsed on the object tagged EmptySlot plus the slot
            // number, e.g. EmptySlot2 for slot 2; if no active object has that tag,
            // FindGameObjectWithTag returns null and this line throws.
            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;
            // The length comes from the bar level: with GetBarDisplay() at 0.1 in
            // against-the-clock mode, 1 - 0.1 = 0.9 is above 0.8, which gives 7, and slow starts
            // the isSlowActive timer with it.
            slow(getPowerUpParam(MainMenu.GetBarDisplay(), "slow"));
            clicked.gameObject.SetActive(false);

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Slow_Mo_Whizz_05)
            {
                AchievementsData.slowMoWhizzAchievementCounter++;
                AchievementManager.achievementListener("Slow Mo Whizz",
                    AchievementsData.slowMoWhizzAchievementCounter);
            }

            // Combo Master counts only uses made while its timer flag is on; every branch repeats
            // this block.
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }

        }

        else if (clicked.transform.name == "PowerUpBomb")
        {
            // A bomb cannot be used while one is still active or emergency mode is on.
            if (MainMenu.isBombActive || MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playBombSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;
            clicked.gameObject.SetActive(false);
            // The int argument binds to the bomb(float) overload, so this starts the isBombActive
            // timer with length 2, 4, 6 or 8; it does not call the parameterless bomb that blows
            // up red blocks.
            bomb(getPowerUpParam(MainMenu.GetBarDisplay(), "bomb"));

            // Using a bomb flags Pacifist and zeroes its running score, so that achievement's
            // progress starts over.
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Pacifist_25)
            {
                AchievementsData.isBombUsed = true;
                AchievementsData.pacifistTempScore = 0;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Der_Bomber_00)
            {
                AchievementsData.derBomberAchievementCounter++;
                AchievementManager.achievementListener("Der Bomber",
                    AchievementsData.derBomberAchievementCounter);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13 && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }
        }

        else if (clicked.transform.name == "PowerUpBoost")
        {
            // Boost has no active flag of its own, so it can be used again at once; only emergency
            // mode blocks it.
            if (MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playBoostSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;
            clicked.gameObject.SetActive(false);

            // Narrow Escape fires when 1 - GetBarDisplay() is at most 0.1, i.e. the bar display is
            // 0.9 or higher; at 0.95 the difference is 0.05 and the listener gets progress 1.
            if (MainMenu.isAgainstTheClockMode && ((1 - MainMenu.GetBarDisplay()) <= 0.1f) && !AchievementsData.is_achievements_Narrow_Escape_08)
            {
                AchievementManager.achievementListener("Narrow Escape",
                1);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }

            boost();
        }
        else if (clicked.transform.name == "PowerUpMulti")
        {
            if (MainMenu.isMultiplierActive || MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playMultiplayerSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;

            clicked.gameObject.SetActive(false);

            multiplier();

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Double_Up_04)
            {
                AchievementsData.doubleUpAchievementCounter++;

                AchievementManager.achievementListener("Double Up",
                AchievementsData.doubleUpAchievementCounter);
            }

            // High Margins counts only a multiplier taken while overclock is running.
            if (MainMenu.isOverclockActive && MainMenu.isAgainstTheClockMode &&
                !AchievementsData.is_achievements_High_Margins_23)
            {

                AchievementsData.highMarginsAchievementCounter++;

                AchievementManager.achievementListener("High Margins",
                AchievementsData.highMarginsAchievementCounter);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }
        }
        else if (clicked.transform.name == "PowerUpLock")
        {
            // Lock is also refused during overclock; getPowerUpParam would return 0 for lock then.
            if (MainMenu.isLockActive || MainMenu.isOverclockActive || MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playLockSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;
            clicked.gameObject.SetActive(false);
            locked(getPowerUpParam(MainMenu.GetBarDisplay(), "lock"));
            // Nothing in this class clears isLockUsed, so it stays set after the lock timer.
            MainMenu.isLockUsed = true;

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Locksmith_09)
            {
                AchievementsData.locksmithAchievementCounter++;

                AchievementManager.achievementListener("Locksmith",
                AchievementsData.locksmithAchievementCounter); 
            }

            // Last Stand uses the same threshold as Narrow Escape: bar display 0.9 or higher.
            if (MainMenu.isAgainstTheClockMode && ((1 - MainMenu.GetBarDisplay()) <= 0.1f) && !AchievementsData.is_achievements_Last_Stand_07)
            {
                AchievementManager.achievementListener("Last Stand",
                1);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }

        }
        else if (clicked.transform.name == "PowerUpPaint")
        {
            if (MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playPaintSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;
            clicked.gameObject.SetActive(false);
            // Computed once so the Paint Job report and the number of blocks painted are the same
            // value, e.g. 8 when the bar display is below 0.2.
            var param = getPowerUpParam(MainMenu.GetBarDisplay(), "paint");

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Paint_Job_01)
            {
                AchievementManager.achievementListener("Paint Job", param);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_High_Yield_18)
            {
                // Opens the window during which a Get press, in the branch below, counts toward
                // High Yield.
                TimeUtils.startAchievementCoroutine(2, "highYieldAchievement");
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }

            paint(param);
        }
        else if (clicked.transform.name == "PowerUpGet")
        {
            if (MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playGetSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;

           get(clicked.transform.position);

            // The tile is hidden only after get has read its position, which the collected blocks
            // fly toward and where the score is added.
            clicked.gameObject.SetActive(false);

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Vacuum_Cleaner_03)
            {
                AchievementsData.vacuumCleanerAchievementCounter++;

                AchievementManager.achievementListener("Vacuum Cleaner",
                AchievementsData.vacuumCleanerAchievementCounter);
            }

            // A Get while the High Yield timer opened by a Paint is running adds to
            // paintGetComboCounter.
            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_High_Yield_18
                && AchievementsData.isHighYieldAchievementTimerActive)
            {

                AchievementsData.paintGetComboCounter++;

                AchievementManager.achievementListener("High Yield",
                AchievementsData.paintGetComboCounter);
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13 && AchievementsData.isComboMasterAchievementTimerActive)
            {  

                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Tap_Dancer_12)
            {

                // Only marks that Get was used; Tap Dancer is not reported here.
                AchievementsData.isTapDancerAchievementGetUsed = true;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }


        }
        else if (clicked.transform.name == "PowerUpOverClock")
        {
            // Overclock is accepted only when 1 - GetBarDisplay() is at least 0.9, i.e. bar
            // display 0.1 or lower; at 0.3 the difference is 0.7 and the press is ignored.
            if (MainMenu.isOverclockActive || (1 - MainMenu.GetBarDisplay()) < 0.9f || MainMenu.isEmergencyMode)
                return;

            DrawTexure.instanceDrawTexure.audioCtrl.playOverClockSound();

            GameObject.FindGameObjectWithTag("EmptySlot" + clicked.slot).GetComponent<PowerUps>()
                .isUsed = false;

            clicked.gameObject.SetActive(false);

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Combo_Master_13
                && AchievementsData.isComboMasterAchievementTimerActive)
            {
                AchievementsData.comboMasterAchievementCounter++;
            }

            if (MainMenu.isAgainstTheClockMode && !AchievementsData.is_achievements_Power_User_17)
            {
                AchievementsData.powerUserAchievementCounter++;
            }

            overclock();
        }
    }

    // Update is called once per frame

    public void Update()
    {

        // Input is read only when no pause, game-over or tip window is up, the game is not
        // restarting and taps are enabled; the drift further down has its own, looser check.
        if (!(MainMenu.isPaused || MainMenu.isGameOver || MainMenu.showTipsWindowDefault || MainMenu.showTipsWindowPowerUp)
            && !MainMenu.isGameRestarted && MainMenu.enableTap)
        {
            // Every touch this frame is tested, so several fingers can hit several tiles in one
            // frame.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Vector2 TapPos = DrawTexure.gameObjectCamera.ScreenToWorldPoint(Input.GetTouch(i).position);//Вычисляет позицию касания на экране в мировой СК Camera
                Collider2D shape = Physics2D.OverlapPoint(TapPos);//Проверяет, попадает ли точка касания (TapPos) в какую-либо из фигур-коллайдеров
                if (shape != null)
                {

                    if (shape.gameObject.tag == "PowerUp")
                    {
                        // insideGameAreaPowers drops hits that fall outside the power-up area even
                        // when a collider is there.
                        if (Grid.insideGameAreaPowers(TapPos))
                            OnBlockPressed(shape.gameObject.GetComponent<PowerUps>());

                    }

                }
            }
            // Only the frame the left button goes down counts, so holding it does not repeat the
            // press.
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 pos = DrawTexure.gameObjectCamera.ScreenToWorldPoint(Input.mousePosition);//Вычисляет позицию касания на экране в мировой СК Camera
                Collider2D shape = Physics2D.OverlapPoint(pos);//Проверяет, попадает ли точка касания (pos) в какую-либо из фигур-коллайдеров
                if (shape != null)
                {
                    if (shape.gameObject.tag == "PowerUp")
                    {

                        if (Grid.insideGameAreaPowers(pos))
                            OnBlockPressed(shape.gameObject.GetComponent<PowerUps>());
                    }

                }
            }
        }

        // Game over and restart do not stop the drift below; only pause and the tip windows freeze
        // it.
        if (MainMenu.isPaused || MainMenu.showTipsWindowDefault || MainMenu.showTipsWindowPowerUp)
            return;

        // Moves the tile until its position equals its slot spawner's exactly; MoveTowards does
        // not overshoot, so the tile lands on the target and this check then stops the movement.
        if ((SpawnerPowerUps.spawnersPowerUp != null) && (SpawnerPowerUps.spawnersPowerUp[slot] != null)
            && (transform.position != SpawnerPowerUps.spawnersPowerUp[slot].transform.position))
        {
            // 250 world units per second on the smoothed frame time; at 0.016 s per frame that is
            // 4 units per frame.
            float step = 250.0f * Time.smoothDeltaTime;
            transform.position = Vector3.MoveTowards(transform.position, SpawnerPowerUps.spawnersPowerUp[slot].transform.position, step);
        }
    }
    public void disableImage()
    {
        // Half alpha marks the tile as unusable right now; the white tint leaves the sprite
        // colours unchanged.
        mySpriteRenderer.color = new Color(1, 1, 1, 0.5f);
    }

    public void enableImage()
    {
        mySpriteRenderer.color = new Color(1, 1, 1, 1);
    }

    // Power Ups START

    public static void paint(int numOfBlocks)
    {
        // Paints at most numOfBlocks blocks named BlockNeutral that Grid.isGameObjUsable accepts
        // with true, taking them in array order; each is neutralized before it is painted, and
        // with 0 nothing changes.
        var counter = 0;
        for (var i = 0; i < DrawTexure.instanceDrawTexure.blox.Length; i++)
            if (DrawTexure.instanceDrawTexure.blox[i].name == "BlockNeutral" && counter < numOfBlocks &&
                Grid.isGameObjUsable(DrawTexure.instanceDrawTexure.blox[i], true))
            {
                Group.neutralizeBlock(DrawTexure.instanceDrawTexure.blox[i]);
                Group.paintBlock(DrawTexure.instanceDrawTexure.blox[i]);
                counter++;
            }
    }

    public static void bomb()
    {
        // Explodes each BlockRed that Grid.isGameObjUsable accepts with false: two explosion
        // objects are spawned at its position and the block is neutralized.
        for (var i = 0; i < DrawTexure.instanceDrawTexure.blox.Length; i++)
            if (DrawTexure.instanceDrawTexure.blox[i].name == "BlockRed" &&
                Grid.isGameObjUsable(DrawTexure.instanceDrawTexure.blox[i], false))
            {
                Instantiate(Resources.Load("Prefabs/ExplosionMobileCustom"),
                       DrawTexure.instanceDrawTexure.blox[i].transform.position, Quaternion.identity);
                Instantiate(MainMenu.instanceMainMenu.explosion,
                    DrawTexure.instanceDrawTexure.blox[i].transform.position, Quaternion.identity);
                Group.neutralizeBlock(DrawTexure.instanceDrawTexure.blox[i]);
            }
    }

    public static void boost()
    {
        // Adds 0.3 to MainMenu.boost on each use, with no upper limit in this method.
        MainMenu.boost += 0.3f;

        if (MainMenu.isAgainstTheClockMode)
        {
            // In against-the-clock mode also adds 2 to the clock and shows the 2 as flying
            // numbers.
            MainMenu.timeAgainstTheClock += 2;

            DrawTexure.ShowFlyingNumbers(2);
        }
    }

    public static void get(Vector3 position)
    {
        var counter = 0;
        for (var i = 0; i < DrawTexure.instanceDrawTexure.blox.Length; i++)
            if (DrawTexure.instanceDrawTexure.blox[i].name == "BlockBlue" &&
                Grid.isGameObjUsable(DrawTexure.instanceDrawTexure.blox[i], false))
            {
                // Each collected blue block spawns a blockGet object at the block and gives it the
                // tile's position as its target, then the block is neutralized.
                var blockGet = Instantiate(MainMenu.instanceMainMenu.blockGet);
                blockGet.transform.position = DrawTexure.instanceDrawTexure.blox[i].transform.position;
                blockGet.powerUpGetPosition = position;
                Group.neutralizeBlock(DrawTexure.instanceDrawTexure.blox[i]);
                counter++;
            }
        // Scoring gets the number of collected blocks, which can be 0, at the tile's position,
        // then levelUp is checked.
        Scoring.inc(counter, position);
        Scoring.levelUp();
    }

    public static void locked(float sec)
    {
        // The timed effects only start a TimeUtils coroutine keyed by a string identical to the
        // name of the MainMenu flag that OnBlockPressed checks.
        TimeUtils.startCoroutine(sec, "isLockActive");
    }
    public static void bomb(float sec)
    {
        TimeUtils.startCoroutine(sec, "isBombActive");
    }

    public static void multiplier()
    {
        // Fixed length of 8, not taken from getPowerUpParam.
        TimeUtils.startCoroutine(8, "isMultiplierActive");
    }

    public static void overclock()
    {
        // Fixed length of 5, not taken from getPowerUpParam.
        TimeUtils.startCoroutine(5, "isOverclockActive");
    }

    public static void slow(float sec)
    {
        TimeUtils.startCoroutine(sec, "isSlowActive");
    }

    public static void emergencymode(float sec)
    {
        // Starts the isEmergencyMode timer; that flag blocks every power-up in OnBlockPressed.
        TimeUtils.startCoroutine(sec, "isEmergencyMode");
    }

    //Returning power-ups slow, bomb, lock, paint
    public static int getPowerUpParam(float barDisplayLevel, string methodName)
    {

        // Stays 0 for any other name, and for lock during overclock, so the caller then gets a
        // zero length or count.
        int value = 0;

        if (methodName.Equals("bomb"))
        {
            // Each table splits on 1 - barDisplayLevel: above 0.8 the top value, at most 0.39 the
            // lowest, the middle value in between, and overclock overrides all of them. A bar
            // display of 0.5 gives 0.5, the middle tier, so bomb gets 4.
            if (MainMenu.isOverclockActive)
                value = 8;
            else if ((1 - barDisplayLevel) > 0.8f)
                value = 6;
            else if ((1 - barDisplayLevel) <= 0.39f)
                value = 2;
            else
                value = 4;
        }
        else if (methodName.Equals("slow"))
        {
            // Against the clock, slow lasts less: 3 to 9 instead of 6 to 15.
            if (MainMenu.isAgainstTheClockMode)
            {
                if (MainMenu.isOverclockActive)
                    value = 9;
                else if ((1 - barDisplayLevel) > 0.8f)
                    value = 7;
                else if ((1 - barDisplayLevel) <= 0.39f)
                    value = 3;
                else
                    value = 5;
            }
            else
            {
                if (MainMenu.isOverclockActive)
                    value = 15;
                else if ((1 - barDisplayLevel) > 0.8f)
                    value = 12;
                else if ((1 - barDisplayLevel) <= 0.39f)
                    value = 6;
                else
                    value = 9;
            }


        }
        else if (methodName.Equals("paint"))
        {
            if (MainMenu.isOverclockActive)
                value = 10;
            else if ((1 - barDisplayLevel) > 0.8f)
                value = 8;
            else if ((1 - barDisplayLevel) <= 0.39f)
                value = 4;
            else
                value = 6;
        }
        else if (methodName.Equals("lock") && !MainMenu.isOverclockActive)
        {
            // Lock has no overclock tier; the outer condition leaves it at 0 during overclock.
            if (MainMenu.isAgainstTheClockMode)
            {
                if ((1 - barDisplayLevel) > 0.8f)
                    value = 5;
                else if ((1 - barDisplayLevel) <= 0.39f)
                    value = 3;
                else
                    value = 4;
            }
            else
            {

                if ((1 - barDisplayLevel) > 0.8f)
                    value = 9;
                else if ((1 - barDisplayLevel) <= 0.39f)
                    value = 5;
                else
                    value = 7;
            }
        }

        return value;
    }

    // Power Ups END
    public PowerUps setPowerUpProperties(int powerUpType)
    {
        // Types 1 to 8 each set the name OnBlockPressed matches, a sprite, the collider and active
        // state, then dim the tile under the same conditions that make OnBlockPressed ignore it.
        switch (powerUpType)
        {
            // Type 0, like any unknown value, leaves the tile as it is.
            case 0:
                break;
            case 1:
                name = "PowerUpSlow";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[10];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isSlowActive || MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 2:
                name = "PowerUpBomb";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[1];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isBombActive || MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 3:
                name = "PowerUpBoost";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[2];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 4:
                name = "PowerUpMulti";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[5];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isMultiplierActive || MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 5:
                name = "PowerUpLock";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[4];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isLockActive || MainMenu.isOverclockActive || MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 6:
                name = "PowerUpPaint";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[8];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 7:
                name = "PowerUpGet";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[3];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                if (MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            case 8:
                name = "PowerUpOverClock";
                mySpriteRenderer.sprite = DrawTexure.instanceDrawTexure.sprites[7];
                myBoxCollider2D.enabled = true;
                gameObject.SetActive(true);
                // Dimmed unless the bar display is 0.1 or lower, matching the overclock guard in
                // OnBlockPressed.
                if (MainMenu.isOverclockActive || (1 - MainMenu.GetBarDisplay()) < 0.9f || MainMenu.isEmergencyMode)
                    disableImage();
                else
                    enableImage();

                break;
            default:
                break;
        }

        // Returns this so the caller can chain calls on the tile.
        return this;
    }
}
