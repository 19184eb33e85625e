using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks one color and applies it to the SpriteRenderer or UI Image on this object, if either is
/// present, and to the background of the camera held in DrawTexure.gameObjectCamera. Each frame one
/// of three modes wins, checked in this order: emergency mode fades to red, a held red press pulses
/// to red and back, and otherwise the color fades to the one chosen by Scoring.level.
/// </summary>
public class ColorControler : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Awake. It stays null when the object has no SpriteRenderer, and every use
    /// below checks for that.
    /// </summary>
    SpriteRenderer mySpriteRenderer;
    /// <summary>
    /// Like the sprite renderer, this is null when the object has no UI Image, and then the image
    /// steps are skipped.
    /// </summary>
    Image myImage;

    /// <summary>
    /// One interpolation factor shared by the sprite, the image and the camera. It starts at 0,
    /// grows by Time.deltaTime / time on each step that is still moving, and goes back to 0 when a
    /// target arrives. Because one value serves all three targets, up to three increments can land
    /// in a single frame.
    /// </summary>
    float t = 0;
    /// <summary>
    /// False while a red pulse heads toward colorEmergency, true while it heads back to tempColor.
    /// All three targets share it, so the first target that arrives flips the direction for the
    /// ones checked after it.
    /// </summary>
    bool reverse=false;
    /// <summary>
    /// Divisor for the step size. Example: at 60 frames per second deltaTime is about 0.0167, so
    /// one step adds about 0.0056. A single moving target needs about 180 frames, three seconds, to
    /// push t to 1, while three moving targets get there in about 60 frames.
    /// </summary>
    float time = 3;
    /// <summary>
    /// Tells whether tempColor already holds the color a red pulse must return to. It is cleared
    /// when a pulse finishes, and on every frame with no emergency and no red press.
    /// </summary>
    bool isTempSet = false;

    /// <summary>
    /// Level palette as fully opaque Color32 values (alpha 255). Update picks one of these fields
    /// from Scoring.level.
    /// </summary>
    Color32 colorLevel1 = new Color32(2, 81, 118,255);

    Color32 colorLevel2 = new Color32(28, 54, 129,255);

    Color32 colorLevel3 = new Color32(51, 25, 124,255);

    Color32 colorLevel4 = new Color32(55, 6, 105,255);

    Color32 colorLevel5 = new Color32(80, 7, 104,255);

    Color32 colorLevel6 = new Color32(109, 13, 118,255);

    Color32 colorLevel7 = new Color32(86, 11, 93,255);

    Color32 colorLevel8 = new Color32(39, 8, 69,255);

    Color32 colorLevel9 = new Color32(22, 8, 69,255);

    Color32 colorLevel10 = new Color32(12, 34, 67,255);

    Color32 colorLevel11 = new Color32(27, 40, 60,255);

    Color32 colorLevel12 = new Color32(26, 43, 47,255);

    /// <summary>
    /// No fields exist for levels 13, 15 or 17 to 19. Update maps level ranges onto the field below
    /// them, so both 14 and 15 use colorLevel14.
    /// </summary>
    Color32 colorLevel14 = new Color32(51, 65, 68,255);

    Color32 colorLevel16 = new Color32(67, 68, 51,255);

    Color32 colorLevel20 = new Color32(68, 57, 51,255);

    Color32 colorLevel30 = new Color32(68, 51, 58,255);

    Color32 colorLevel40 = new Color32(83, 48, 77,255);

    Color32 colorLevel50 = new Color32(46, 26, 60,255);

    Color32 colorLevel60 = new Color32(38, 32, 54,255);

    /// <summary>
    /// Target for both emergency mode and the red pulse.
    /// </summary>
    Color32 colorEmergency = new Color32(178, 0, 33,255);

    /// <summary>
    /// The color a red pulse returns to, taken from the current color on the frame a pulse starts.
    /// The white initializer is always replaced before a reverse step reads it, because reverse
    /// only turns true after a capture.
    /// </summary>
    Color32 tempColor = new Color32(255, 255, 255, 255);
    /// <summary>
    /// Runs before Start, so both component references are ready when Start paints the first color.
    /// </summary>
    public void Awake()
    {
        // GetComponent gives null for a missing component, so this object may end up driving only
        // the image, only the sprite, or only the camera.
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        myImage = GetComponent<Image>();
    }

    /// <summary>
    /// Paints every target with the level 1 color at once, with no fade, so the first Update frames
    /// start from that color.
    /// </summary>
    void Start()
    {
        // Overwrites the field initializer with the same value before anything reads it. Editing
        // only the initializer would therefore change nothing, because this value is the one Start
        // paints and the one the level 1 fade uses.
        colorLevel1 = new Color32(2, 81, 118, 255);
        
        // Each component is painted only when present, so an object with neither component still
        // sets the camera.
        if (mySpriteRenderer != null) { mySpriteRenderer.color = colorLevel1; }
        if (myImage != null) { myImage.color = colorLevel1; }
        // The camera comes from a static on DrawTexure and is checked for null here. The
        // inequality test only skips a write that would change nothing.
        if (DrawTexure.gameObjectCamera != null && DrawTexure.gameObjectCamera.backgroundColor != colorLevel1)
            DrawTexure.gameObjectCamera.backgroundColor = colorLevel1;
            
        
    }

    /// <summary>
    /// Runs every frame and picks one mode. Each step lerps from the target's current color, not
    /// from a fixed start, so every frame moves a fraction t of the remaining distance. The fade
    /// starts slowly and ends once t reaches 1 or the color compares equal to its target.
    /// </summary>
    void Update()
    {
        
        // Emergency mode overrides both the red pulse and the level colors for as long as the
        // MainMenu flag stays set.
        if (MainMenu.isEmergencyMode)
        {
            // The inequality guard skips the step once the sprite shows red, so the sprite no
            // longer adds to t.
            if (mySpriteRenderer != null && mySpriteRenderer.color != colorEmergency)
            {
                // Color.Lerp clamps t to the range 0 to 1, so once t reaches or passes 1 this
                // assignment lands exactly on red.
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorEmergency, t);
                // The t < 1 test stops growth only after 1 is passed, so t can overshoot a little.
                // The clamp in Color.Lerp absorbs that.
                if (t < 1) { t += Time.deltaTime / time; }
                // Resetting the shared t here also restarts the step size for the image and camera
                // steps that follow in this frame and later frames.
                if (mySpriteRenderer.color == colorEmergency) t = 0;
            }
            // Same fade as the sprite. It reads the t the sprite step may already have raised this
            // frame and raises it again.
            if (myImage != null && myImage.color != colorEmergency)
            {
                myImage.color = Color.Lerp(myImage.color, colorEmergency, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorEmergency) t = 0;
            }
            // The camera background follows the same fade as the third user of t in the frame.
            if (DrawTexure.gameObjectCamera.backgroundColor != colorEmergency)
            {
                // Within one frame the camera sees the largest t, because the sprite and image
                // steps before it may each have added a step already.
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorEmergency, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorEmergency) t = 0;
            }
            
        }
        else
        if(MainMenu.isRedPressed)
        {
            // A pulse moves toward red with t allowed to grow only to about 0.2, then back toward
            // the saved color with t allowed to grow to about 0.5. It repeats for as long as the
            // press lasts.
            if (mySpriteRenderer != null)
            {
                // Saves the color to return to only on the first frame of a pulse. While isTempSet
                // stays set, the image and camera skip their own capture and head back to this
                // same color.
                if (!isTempSet)
                {
                    tempColor = mySpriteRenderer.color;
                    isTempSet = true;
                }
                // Example: at 60 frames per second with all three targets present, t gains about
                // 0.0167 per frame and passes 0.2 after about 12 frames. From then on each step
                // moves about a fifth of the remaining distance toward red.
                if (!reverse)
                {
                    mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorEmergency, t);
                    // Growth stops once t reaches 0.2, so the color keeps closing in on red by
                    // that fraction per frame instead of snapping there, as it would with t at 1.
                    if (t < 0.2f) { t += Time.deltaTime / time; }
                    // Arriving at red zeroes t and flips reverse, so the image and camera steps
                    // later in this frame already head back toward tempColor.
                    if (mySpriteRenderer.color == colorEmergency) { t = 0; reverse = true; }
                }
                else
                {
                    // On the way back the same t restarts from 0 and may now rise to 0.5. The
                    // return can therefore move up to half the remaining distance per frame,
                    // faster than the approach.
                    mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, tempColor, t);
                    if (t < 0.5f) { t += Time.deltaTime / time; }
                    // Clearing isTempSet lets the next frame capture a fresh tempColor, which is
                    // the color just reached. The pulse then starts over while the press holds.
                    if (mySpriteRenderer.color == tempColor) { t = 0; isTempSet = false;reverse = false; }
                }
            }
            // The image runs the same pulse with the shared flags, so it captures tempColor only
            // when no earlier step has set it.
            if (myImage != null)
            {
                if (!isTempSet)
                {
                    tempColor = myImage.color;
                    isTempSet = true;
                }
                if (!reverse)
                {
                    // If the sprite reached red earlier in this frame, reverse is already true,
                    // and the image takes the return branch instead of this one.
                    myImage.color = Color.Lerp(myImage.color, colorEmergency, t);
                    if (t < 0.2f) { t += Time.deltaTime / time; }
                    if (myImage.color == colorEmergency) { t = 0; reverse = true; }
                }
                else
                {
                    // Returns to tempColor even when that color was captured from the sprite
                    // rather than from the image.
                    myImage.color = Color.Lerp(myImage.color, tempColor, t);
                    if (t < 0.5f) { t += Time.deltaTime / time; }
                    if (myImage.color == tempColor) { t = 0; isTempSet = false;reverse = false; }
                }
            }
            // The camera is handled last. It saves its own background as tempColor only when no
            // earlier step in this frame has already set it.
            if (!isTempSet)
            {
                tempColor = DrawTexure.gameObjectCamera.backgroundColor;
                isTempSet = true;
            }
            // The sprite or image step may already have flipped this flag earlier in the same
            // frame.
            if (!reverse)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorEmergency, t);
                // Same 0.2 ceiling as the other targets. Because t is shared, any target still
                // moving keeps it near that value.
                if (t < 0.2f) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorEmergency) { t = 0; reverse = true; }
            }
            else
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, tempColor, t);
                if (t < 0.5f) { t += Time.deltaTime / time; }
                // Finishing here restarts the cycle on the next frame, as with the other two
                // targets.
                if (DrawTexure.gameObjectCamera.backgroundColor == tempColor) { t = 0; isTempSet = false; reverse = false; }
            }
        }
        else
        {
            // A pulse cut short by the release starts again from red on the next press.
            isTempSet = false; reverse = false;
            // Each level rule combines a level test, a presence check and an inequality guard.
            // Only a target that matches the current level and is not yet there fades, and nothing
            // moves at level 0 or below, where no rule matches. A new target keeps whatever t a
            // previous fade or pulse left, so a level change can start fading with an already
            // large step.
            if (Scoring.level == 1 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel1)
            {
                // Color.Lerp converts the Color32 target to Color, and with t at or past 1 it
                // returns that target exactly, which ends the fade through the guard above.
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel1, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel1) t = 0;
            }
            if (Scoring.level == 1 && myImage != null && myImage.color != colorLevel1)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel1, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel1) t = 0;
            }
            // The camera background fades to the level color whether or not this object has a
            // sprite or image.
            if (Scoring.level == 1 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel1)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel1, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel1) t = 0;
            }
            // Levels 2 to 11 repeat the same three steps, each with its own field. Only one level
            // test can be true in a frame, so at most one block per target runs.
            if (Scoring.level == 2 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel2)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel2, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel2) t = 0;
            }
            if (Scoring.level == 2 && myImage != null && myImage.color != colorLevel2)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel2, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel2) t = 0;
            }
            if (Scoring.level == 2 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel2)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel2, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel2) t = 0;
            }
            if (Scoring.level == 3 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel3)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel3, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel3) t = 0;
            }
            if (Scoring.level == 3 && myImage != null && myImage.color != colorLevel3)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel3, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel3) t = 0;
            }
            if (Scoring.level == 3 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel3)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel3, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel3) t = 0;
            }
            if (Scoring.level == 4 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel4)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel4, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel4) t = 0;
            }
            if (Scoring.level == 4 && myImage != null && myImage.color != colorLevel4)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel4, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel4) t = 0;
            }
            if (Scoring.level == 4 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel4)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel4, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel4) t = 0;
            }
            if (Scoring.level == 5 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel5)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel5, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel5) t = 0;
            }
            if (Scoring.level == 5 && myImage != null && myImage.color != colorLevel5)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel5, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel5) t = 0;
            }
            if (Scoring.level == 5 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel5)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel5, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel5) t = 0;
            }
            if (Scoring.level == 6 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel6)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel6, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel6) t = 0;
            }
            if (Scoring.level == 6 && myImage != null && myImage.color != colorLevel6)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel6, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel6) t = 0;
            }
            if (Scoring.level == 6 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel6)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel6, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel6) t = 0;
            }
            if (Scoring.level == 7 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel7)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel7, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel7) t = 0;
            }
            if (Scoring.level == 7 && myImage != null && myImage.color != colorLevel7)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel7, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel7) t = 0;
            }
            if (Scoring.level == 7 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel7)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel7, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel7) t = 0;
            }
            if (Scoring.level == 8 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel8)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel8, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel8) t = 0;
            }
            if (Scoring.level == 8 && myImage != null && myImage.color != colorLevel8)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel8, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel8) t = 0;
            }
            if (Scoring.level == 8 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel8)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel8, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel8) t = 0;
            }
            if (Scoring.level == 9 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel9)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel9, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel9) t = 0;
            }
            if (Scoring.level == 9 && myImage != null && myImage.color != colorLevel9)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel9, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel9) t = 0;
            }
            if (Scoring.level == 9 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel9)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel9, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel9) t = 0;
            }
            if (Scoring.level == 10 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel10)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel10, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel10) t = 0;
            }
            if (Scoring.level == 10 && myImage != null && myImage.color != colorLevel10)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel10, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel10) t = 0;
            }
            if (Scoring.level == 10 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel10)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel10, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel10) t = 0;
            }
            if (Scoring.level == 11 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel11)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel11, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel11) t = 0;
            }
            if (Scoring.level == 11 && myImage != null && myImage.color != colorLevel11)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel11, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel11) t = 0;
            }
            if (Scoring.level == 11 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel11)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel11, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel11) t = 0;
            }
            // From level 12 the palette moves to ranges: 12 to 13 here, then 14 to 15, 16 to 19,
            // and ten-level bands from 20 up. The bounds are inclusive, so level 13 still fades to
            // colorLevel12.
            if (Scoring.level >= 12 && Scoring.level <= 13 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel12)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel12, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel12) t = 0;
            }
            if (Scoring.level >= 12 && Scoring.level <= 13 && myImage != null && myImage.color != colorLevel12)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel12, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel12) t = 0;
            }
            if (Scoring.level >= 12 && Scoring.level <= 13 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel12)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel12, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel12) t = 0;
            }
            // Levels 14 and 15 share colorLevel14, and level 16 is the first to leave it.
            if (Scoring.level >= 14 && Scoring.level <= 15 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel14)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel14, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel14) t = 0;
            }
            if (Scoring.level >= 14 && Scoring.level <= 15 && myImage != null && myImage.color != colorLevel14)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel14, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel14) t = 0;
            }
            if (Scoring.level >= 14 && Scoring.level <= 15 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel14)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel14, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel14) t = 0;
            }
            // Four levels, 16 through 19, share this color, and level 20 is the first to leave it.
            if (Scoring.level >= 16 && Scoring.level <= 19 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel16)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel16, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel16) t = 0;
            }
            if (Scoring.level >= 16 && Scoring.level <= 19 && myImage != null && myImage.color != colorLevel16)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel16, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel16) t = 0;
            }
            if (Scoring.level >= 16 && Scoring.level <= 19 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel16)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel16, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel16) t = 0;
            }
            // Ten-level bands start here: 20 to 29 uses colorLevel20, and the next blocks cover 30
            // to 39, 40 to 49 and 50 to 59 in the same way.
            if (Scoring.level >= 20 && Scoring.level <= 29 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel20)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel20, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel20) t = 0;
            }
            if (Scoring.level >= 20 && Scoring.level <= 29 && myImage != null && myImage.color != colorLevel20)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel20, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel20) t = 0;
            }
            if (Scoring.level >= 20 && Scoring.level <= 29 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel20)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel20, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel20) t = 0;
            }
            if (Scoring.level >= 30 && Scoring.level <= 39 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel30)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel30, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel30) t = 0;
            }
            if (Scoring.level >= 30 && Scoring.level <= 39 && myImage != null && myImage.color != colorLevel30)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel30, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel30) t = 0;
            }
            if (Scoring.level >= 30 && Scoring.level <= 39 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel30)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel30, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel30) t = 0;
            }
            if (Scoring.level >= 40 && Scoring.level <= 49 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel40)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel40, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel40) t = 0;
            }
            if (Scoring.level >= 40 && Scoring.level <= 49 && myImage != null && myImage.color != colorLevel40)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel40, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel40) t = 0;
            }
            if (Scoring.level >= 40 && Scoring.level <= 49 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel40)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel40, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel40) t = 0;
            }
            if (Scoring.level >= 50 && Scoring.level <= 59 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel50)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel50, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel50) t = 0;
            }
            if (Scoring.level >= 50 && Scoring.level <= 59 && myImage != null && myImage.color != colorLevel50)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel50, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel50) t = 0;
            }
            if (Scoring.level >= 50 && Scoring.level <= 59 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel50)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel50, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel50) t = 0;
            }
            // The last band has no upper bound, so every level from 60 on keeps colorLevel60.
            if (Scoring.level >= 60 && mySpriteRenderer != null && mySpriteRenderer.color != colorLevel60)
            {
                mySpriteRenderer.color = Color.Lerp(mySpriteRenderer.color, colorLevel60, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (mySpriteRenderer.color == colorLevel60) t = 0;
            }
            if (Scoring.level >= 60 && myImage != null && myImage.color != colorLevel60)
            {
                myImage.color = Color.Lerp(myImage.color, colorLevel60, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (myImage.color == colorLevel60) t = 0;
            }
            // As in every level block, the camera step runs after the sprite and image steps and
            // reads the t they have already raised this frame.
            if (Scoring.level >= 60 && DrawTexure.gameObjectCamera.backgroundColor != colorLevel60)
            {
                DrawTexure.gameObjectCamera.backgroundColor = Color.Lerp(DrawTexure.gameObjectCamera.backgroundColor, colorLevel60, t);
                if (t < 1) { t += Time.deltaTime / time; }
                if (DrawTexure.gameObjectCamera.backgroundColor == colorLevel60) t = 0;
            }
        }
       
    }
}
