/*
 * Draws a level-select screen with Unity's immediate-mode GUI. Start loads every texture and style
 * from Resources and sizes the full-screen rectangles. Each OnGUI pass draws the frame and
 * background, then MapMenu lays out the level buttons through createLevelItem. Lock state and
 * score for level n come from the PlayerPrefs keys "LockedLevel"+n and "level"+n. The first
 * accepted click on an unlocked level runs the startLevel coroutine and clears loadingbool, so
 * later clicks are ignored and a loading image covers the screen. Layout is written for an 800 by
 * 480 screen and scaled to the real one by GetWidth and GetHeight.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelsMenuScript : MonoBehaviour
{
    /// <summary>
    /// True while the menu still accepts a level choice. The constructor and Start set it, and
    /// createLevelItem clears it on the first accepted click.
    /// </summary>
    public bool loadingbool;

    // Use this for initialization
    public virtual void Start()
    {
        loadingbool = true;
        // A level's dialogs leave the time scale at 0, and the level's start waits in scaled time.
        Time.timeScale = 1f;
        backgroundScreen1 = (Texture2D)Resources.Load("LevelsMenu/LevelScreen");
        NextStyle.normal.background = (Texture2D)Resources.Load("LevelsMenu/back arrow");
        NextStyle.hover.background = (Texture2D)Resources.Load("LevelsMenu/back arrow");
        NextStyle.active.background = (Texture2D)Resources.Load("LevelsMenu/fback arrow");
        BackStyle.normal.background = (Texture2D)Resources.Load("LevelsMenu/forword arrow");
        BackStyle.hover.background = (Texture2D)Resources.Load("LevelsMenu/forword arrow");
        BackStyle.active.background = (Texture2D)Resources.Load("LevelsMenu/forword arrow");
        backButtonStyle.normal.background = (Texture2D)Resources.Load("LevelsMenu/back");
        backButtonStyle.hover.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
        backButtonStyle.active.background = (Texture2D)Resources.Load("LevelsMenu/Back_h");
        // Levels 1 to 8 get a separate "-ON" image for hover and active, so an entry lights up
        // under the pointer or while pressed.
        level1Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level1");
        level1Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level1-ON");
        level1Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level1-ON");
        level2Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level2");
        level2Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level2-ON");
        level2Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level2-ON");
        level3Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level3");
        level3Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level3-ON");
        level3Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level3-ON");
        level4Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level4");
        level4Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level4-ON");
        level4Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level4-ON");
        level5Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level5");
        level5Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level5-ON");
        level5Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level5-ON");
        level6Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level6");
        level6Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level6-ON");
        level6Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level6-ON");
        level7Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level7");
        level7Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level7-ON");
        level7Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level7-ON");
        level8Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level8");
        level8Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level8-ON");
        level8Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level8-ON");
        level9Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level9");
        level9Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level9");
        level9Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level9");
        level10Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/level10");
        level10Texture.hover.background = (Texture2D)Resources.Load("LevelsMenu/level10");
        level10Texture.active.background = (Texture2D)Resources.Load("LevelsMenu/level10");
        LoadingLevelTexture = (Texture)Resources.Load("loading");
        LevelLockedTexture = (Texture)Resources.Load("LevelsMenu/locked");
        levelFrame = (Texture2D)Resources.Load("bg-frame");
        StarTexture = (Texture)Resources.Load("off-stars");
        StarActiveTexture = (Texture)Resources.Load("on-stars");
        labels.normal.textColor = Color.yellow;
        // Divides the shorter screen side by 15, e.g. 480 / 15 = 32 pixels on an 800x480 screen.
        labels.fontSize = GetFontSize(15);
        labels.alignment = TextAnchor.MiddleCenter;
        labels.font = (Font)Resources.Load("28 Days Later_0");
        // GetWidth(800) and GetHeight(480) return exactly the screen width and height, so these
        // three rectangles cover the whole screen at any resolution.
        menuPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        levelFramePos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        backgroundScreenPos1 = new Rect(0, 0, GetWidth(800), GetHeight(480));
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        this.w = Screen.width;
        this.h = Screen.height;
        // Level 1 is marked unlocked on every visit, so it is playable even with no saved keys.
        // Other levels stay locked until their LockedLevel key is set to a nonzero value.
        PlayerPrefs.SetInt("LockedLevel1", 1);
        PlayerPrefs.Save();
        // Music follows MainMenuNew.IsSound, which is read only once when the menu starts.
        if (MainMenuNew.IsSound)
            audio.Play();
        else
            audio.Stop();
        print(" frst sds clling function uncomment");
    }

    public virtual void firstAdCallings()
    {
        print("don't know where showing");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        print("don't know why hiding");
    }

    /// <summary>
    /// Runs on every OnGUI pass, so the buttons are rebuilt each frame. Page 1 shows levels 1 to 10
    /// in two columns (x 100 and 430 on the 800-wide layout) of five rows. Page 2 shows levels 5 to
    /// 8 in a larger 2x2 grid. For any other Page value only the back button is drawn.
    /// </summary>
    public virtual void MapMenu()
    {
        if (Page == 1)
        {
            this.createLevelItem(1, GetWidth(100), GetHeight(90), GetWidth(260), GetHeight(60), level1Texture);
            this.createLevelItem(2, GetWidth(430), GetHeight(90), GetWidth(260), GetHeight(60), level2Texture);
            this.createLevelItem(3, GetWidth(100), GetHeight(150), GetWidth(260), GetHeight(60), level3Texture);
            this.createLevelItem(4, GetWidth(430), GetHeight(150), GetWidth(260), GetHeight(60), level4Texture);
            this.createLevelItem(5, GetWidth(100), GetHeight(215), GetWidth(260), GetHeight(60), level5Texture);
            this.createLevelItem(6, GetWidth(430), GetHeight(215), GetWidth(260), GetHeight(60), level6Texture);
            this.createLevelItem(7, GetWidth(100), GetHeight(280), GetWidth(260), GetHeight(60), level7Texture);
            this.createLevelItem(8, GetWidth(430), GetHeight(280), GetWidth(260), GetHeight(60), level8Texture);
            this.createLevelItem(9, GetWidth(100), GetHeight(350), GetWidth(260), GetHeight(60), level9Texture);
            this.createLevelItem(10, GetWidth(430), GetHeight(350), GetWidth(260), GetHeight(60), level10Texture);
        }

        if (Page == 2)
        {
            this.createLevelItem(5, GetWidth(130), GetHeight(130), GetWidth(220), GetHeight(120), level5Texture);
            this.createLevelItem(6, GetWidth(430), GetHeight(130), GetWidth(220), GetHeight(120), level6Texture);
            this.createLevelItem(7, GetWidth(130), GetHeight(300), GetWidth(220), GetHeight(120), level7Texture);
            this.createLevelItem(8, GetWidth(430), GetHeight(300), GetWidth(220), GetHeight(120), level8Texture);
        }

        // The back button loads the scene named "main manu". It is not gated by loadingbool, so it
        // still responds after a level load has begun.
        if (GUI.Button(new Rect(GetWidth(40), GetHeight(10), GetWidth(160), GetHeight(55)), string.Empty,
            backButtonStyle))
        {
            Application.LoadLevelAsync("main manu");
        }
    }

    /// <summary>
    /// Draws one level entry at pixel position x, y with size w by h; these parameters hide the
    /// fields of the same names. Score and lock state are read from PlayerPrefs on every call, so
    /// changes show up on the next frame.
    /// </summary>
    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle levelStyle)
    {
        // A missing key reads as 0, so an unplayed level shows three inactive stars.
        var score = PlayerPrefs.GetInt("level" + level);
        bool btnEnable;
        // A LockedLevel key that is 0 or missing counts as locked, since GetInt returns 0 for an
        // absent key. Any other value unlocks the level.
        if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
            btnEnable = false;
        else
            btnEnable = true;
        var mrect = new Rect(x, y, w, h);
        if (GUI.Button(mrect, string.Empty, levelStyle))
        {
            // Locked levels still get a clickable button. This check is what makes their clicks do
            // nothing.
            if (btnEnable && loadingbool)
            {
                // A click on an unlocked level starts the delayed load, asks every receiver under the
                // alladsCallings object to show an ad, and clears loadingbool so OnGUI covers the
                // screen with loadingtex from then on; a click on a locked level, or once a level is
                // starting, does nothing.
                StartCoroutine(this.startLevel(level));
                GameObject.Find("alladsCallings").gameObject.BroadcastMessage("Menuadcall", SendMessageOptions.DontRequireReceiver);
                loadingbool = false;
            }
        }

        // Stars show only for unlocked levels. A score of 50 or more gives three active stars, 30
        // to 49 gives two, 10 to 29 gives one and below 10 gives none. For example, a score of 35
        // draws active stars at offsets 3 and 33 and an inactive one at 63, each 30 virtual pixels
        // below the button top.
        if (btnEnable)
        {
            if (score >= 50)
            {
                GUI.DrawTexture(new Rect(x + GetWidth(3), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(33), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(63), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
            }

            if (score >= 30 && score < 50)
            {
                GUI.DrawTexture(new Rect(x + GetWidth(3), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(33), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(63), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
            }

            if (score >= 10 && score < 30)
            {
                GUI.DrawTexture(new Rect(x + GetWidth(3), y + GetHeight(30), GetWidth(30), GetHeight(30)),
                    StarActiveTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(33), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(63), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
            }

            // Negative scores also fall into this branch.
            if (score < 10)
            {
                GUI.DrawTexture(new Rect(x + GetWidth(3), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(33), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
                GUI.DrawTexture(new Rect(x + GetWidth(63), y + GetHeight(30), GetWidth(30), GetHeight(30)), StarTexture);
            }
        }

        // Locked entries get a lock button 220 virtual pixels to the right of the entry's left
        // edge. It is drawn with the shared buttonStyle, whose normal background is swapped to the
        // lock image here, and its click is ignored.
        if (btnEnable == false)
        {
            buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
            if (GUI.Button(new Rect(x + GetWidth(220), y + GetHeight(8), GetWidth(50), GetHeight(65)), string.Empty,
                buttonStyle))
            {
            }
        }
    }

    /// <summary>
    /// The level number doubles as the scene's build index, so choosing level 3 loads build index
    /// 3.
    /// </summary>
    public virtual System.Collections.IEnumerator startLevel(int level)
    {
        yield return new WaitForSeconds(3);
        asyncOperation = Application.LoadLevelAsync(level);
        // Each frame until loading finishes, the operation's progress is written to the
        // "_Progress" float of the ProgressBar object's material. The object is looked up by name
        // every frame, and the first write comes one frame after the load starts because the yield
        // comes first.
        while (!asyncOperation.isDone)
        {
            yield return null;
            var progressBar = GameObject.Find("ProgressBar");
            progressBar.renderer.material.SetFloat("_Progress", asyncOperation.progress);
        }
    }

    /// <summary>
    /// Draw order sets the layering. The frame is drawn first, then the background over it, then
    /// the buttons, and finally loadingtex over everything once a level has been chosen.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.DrawTexture(levelFramePos, levelFrame);
        GUI.DrawTexture(backgroundScreenPos1, backgroundScreen1);
        GUI.skin = newSkin;
        if (isLoadingLevel)
            GUI.DrawTexture(new Rect(GetWidth(600), GetHeight(410), GetWidth(150), GetHeight(33)),
                LoadingLevelTexture);
        this.MapMenu();
        if (!loadingbool)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingtex);
    }

    /// <summary>
    /// Scales a font size to the shorter screen side, so the text keeps its proportion in either
    /// orientation.
    /// </summary>
    public virtual int GetFontSize(float Ratio)
    {
        return (int)(Mathf.Min(Screen.width, Screen.height) / Ratio);
    }

    /// <summary>
    /// Uses integer math, so the percent is cut to a whole number. For example, 90 gives 9000 / 480
    /// = 18 (18.75 truncated), and on a 480-high screen the result is 480 * 18 / 100 = 86 rather
    /// than 90.
    /// </summary>
    public virtual int GetHeight(int value)
    {
        int percent = value * 100 / 480;
        return Screen.height * percent / 100;
    }

    /// <summary>
    /// Keeps the fractional percent in float and truncates only the final pixel count. For example,
    /// 100 gives 12.5 percent, which is 100 pixels on an 800-wide screen.
    /// </summary>
    public virtual int GetWidth(float value)
    {
        float percent = value * 100 / 800;
        return (int)(Screen.width * percent / 100);
    }

    /// <summary>
    /// Sets defaults before Start runs: the layout starts on Page 1 and level clicks are accepted.
    /// </summary>
    public LevelsMenuScript()
    {
        w = Screen.width;
        h = Screen.height;
        Page = 1;
        loadingbool = true;
    }

    [NonSerialized]
    public static bool onetimet = true;
    public GUISkin newSkin;
    public Texture2D MenuBackgroundTexture;
    public Rect levelFramePos;
    public Rect menuPos;
    public Texture2D levelFrame;
    public GUITexture gui_Texture;
    /// <summary>
    /// One style per level entry. Start fills the backgrounds for levels 1 to 10.
    /// </summary>
    public GUIStyle level1Texture;
    public GUIStyle level2Texture;
    public GUIStyle level3Texture;
    public GUIStyle level4Texture;
    public GUIStyle level5Texture;
    public GUIStyle level6Texture;
    public GUIStyle level7Texture;
    public GUIStyle level8Texture;
    public GUIStyle level9Texture;
    public GUIStyle level10Texture;
    public GUIStyle level11Texture;
    public GUIStyle level12Texture;
    public GUIStyle level13Texture;
    public GUIStyle level14Texture;
    public GUIStyle level15Texture;
    public GUIStyle level16Texture;
    public GUIStyle level17Texture;
    public GUIStyle level18Texture;
    public GUIStyle level19Texture;
    public GUIStyle level20Texture;
    private float w;
    private float h;
    public Rect backgroundScreenPos1;
    public GUIStyle buttonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle backgroundTexture;
    public Texture StarTexture;
    public Texture StarActiveTexture;
    public Texture LevelLockedTexture;
    public Texture LoadingLevelTexture;
    public Texture2D backgroundScreen1;
    /// <summary>
    /// Holds the scene load started by startLevel, which its loop polls for completion and
    /// progress.
    /// </summary>
    private AsyncOperation asyncOperation;
    private bool isLoadingLevel;
    /// <summary>
    /// Not loaded in Start. OnGUI draws it full-screen once loadingbool is false.
    /// </summary>
    public Texture2D loadingtex;
    /// <summary>
    /// Selects which layout MapMenu draws. Only 1 and 2 produce level entries.
    /// </summary>
    public int Page;
    public GUIStyle NextStyle;
    public GUIStyle BackStyle;
    public GUIStyle labels;
}
