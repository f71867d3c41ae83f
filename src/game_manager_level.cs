/*
 * Drives the level-select screen: it shows stage and time-of-day panels, records which level was
 * picked, fills a timed loading bar and then loads the chosen scene. Start first writes a default
 * 0 for every missing unlock key and then hides each unlock object whose key holds 1, so that
 * order matters. Each level button stores two things: a scene build index in the field level_play,
 * and a 1–10 level slot under the PlayerPrefs key "level_play". Update handles Escape navigation
 * and advances the loading bar. When the bar reaches 1, Update loads the scene in the field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class game_manager_level : MonoBehaviour
{

    public GameObject txt_loading;//text of loading 
    /// <summary>
    /// Build index passed to Application.LoadLevel once the bar is full. It is 0 until a level
    /// button sets it to 3, 4 or 5, and it is separate from the PlayerPrefs key of the same name,
    /// which holds the slot within the group.
    /// </summary>
    private int level_play;
    public GameObject btn_back, btn_back_stage;
    public GameObject panal_day, panal_evening, panal_night;
    public GameObject stages;
    /// <summary>
    /// Objects hidden by LockOrUnlockCheck when the matching PlayerPrefs key equals 1. There are no
    /// fields numbered 1 or 21.
    /// </summary>
    public GameObject load_2, load_3, load_4, load_5, load_6, load_7, load_8, load_9, load_10, load_11, load_12, load_13, load_14, load_15, load_16, load_17, load_18, load_19, load_20, load_22, load_23, load_24, load_25, load_26, load_27, load_28, load_29, load_30;

    private AsyncOperation ao;
    public GameObject loadingscreenbg;
    public Slider progbar;
    public Text loadingtext;
    public Text sliderText;
    public Button button;

    /// <summary>
    /// Seconds the loading bar takes to go from 0 to 1. For example, with 5 the bar gains
    /// deltaTime/5 each frame, so at 60 fps it gains about 0.0033 per frame and fills in about 5
    /// seconds.
    /// </summary>
    public float loadingTime;
    public Slider loadingBar;
    public GameObject loading_bar;
    public Text percent;
    float time1 = 0;
    /// <summary>
    /// One-shot guard so the scene load and the interstitial ad run only on the first frame the bar
    /// is full, not on every later frame.
    /// </summary>
    bool loaded = false;
    bool levelBtn_on = false;
    /// <summary>
    /// ads1 and ads2 make each threshold log fire only once per loading run.
    /// </summary>
    bool ads1 = false;
    bool ads2 = false;


    /// <summary>
    /// The prefs must be initialised before the lock check reads them, so this order is required.
    /// </summary>
    void Start()
    {

        initializePlayerPrefs();
        LockOrUnlockCheck();
    }
    void Update()
    {

        // Runs every frame, so the stage list stays hidden while any time-of-day panel is open,
        // even if something re-enables it.
        if (panal_day.activeSelf || panal_evening.activeSelf || panal_night.activeSelf)
        {
            stages.SetActive(false);
        }

        // The check on txt_loading stops Escape from navigating away once play_game has started
        // showing the loading UI.
        if (Input.GetKeyDown(KeyCode.Escape) && !txt_loading.activeSelf)
        {
            // Escape works in two steps: from a time panel it goes back to the stage list, and
            // from the stage list it leaves the scene.
            if (panal_day.activeSelf || panal_evening.activeSelf || panal_night.activeSelf)
            {
                back_level();
                print("back...");
            }
            else
            {
                back_stage();
            }
        }




        // The bar only advances while its object is active in the hierarchy and the component is
        // enabled. Because the test is <= 1, the block keeps running after the bar is full, and
        // the loaded flag stops a second load.
        if ((loadingBar.value <= 1) && (loadingBar.isActiveAndEnabled == true))
        {

            // Slider clamps value to its maximum, so the bar stops at its max instead of
            // overshooting. That clamp is what lets the equality test below succeed.
            loadingBar.value += ((1 / loadingTime) * Time.deltaTime);

            // With loadingTime 5, the 0.05 mark is crossed after about 0.25 s and the 0.4 mark
            // after about 2 s.
            if ((loadingBar.value > 0.05f) && (ads1 == false))
            {
                ads1 = true;
                UnityEngine.Debug.Log("Ad ShowAdmobRectBanner");
            }
            if ((loadingBar.value > 0.4f) && (ads2 == false))
            {
                ads2 = true;
                UnityEngine.Debug.Log("Ad");

            }

            // Exact equality works only because the slider clamps at its maximum. If the maximum
            // were not 1, this branch would never run.
            if ((loadingBar.value == 1) && (loaded == false))
            {
                loaded = true;
                UnityEngine.Application.LoadLevel(level_play);
                AdsManager.Instance.ShowAdmobInterstitial();
            }
            // The "0%" format multiplies by 100 and rounds, so 0.374 shows as "37%".
            percent.text = loadingBar.value.ToString("0%");
        }




    }


    /// <summary>
    /// Leaves this screen by loading build index 1.
    /// </summary>
    public void back_stage()
    {
        Application.LoadLevel(1);
        print("back menue");

    }


    /// <summary>
    /// Closes all three time-of-day panels and restores the stage list with its own back button.
    /// Update's Escape handler uses this as the first step back.
    /// </summary>
    public void back_level()
    {

        panal_day.SetActive(false);
        panal_evening.SetActive(false);
        panal_night.SetActive(false);
        btn_back.SetActive(false);
        stages.SetActive(true);
        btn_back_stage.SetActive(true);

    }


    /// <summary>
    /// Buttons 1–10 load scene index 3 and store slots 1–10, buttons 11–20 use scene 4, and buttons
    /// 21–30 use scene 5. For example, btn_level_23 sets scene 5 and stores slot 3.
    /// </summary>
    public void btn_level_1()
    {
        btn_back.SetActive(false);
        level_play = 3;
        // Stored so the loaded scene can read which slot inside its group was chosen. Build index
        // 3 alone cannot tell levels 1–10 apart.
        PlayerPrefs.SetInt("level_play", 1);
        StartCoroutine(play_game()); // move to **scene*
    }

    public void btn_level_2()
    {

        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 2);
        StartCoroutine(play_game()); // move to **scene*

    }
    public void btn_level_3()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 3);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_4()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 4);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_5()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 5);
        StartCoroutine(play_game()); // move to **scene*

        print("level 5");

    }
    public void btn_level_6()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 6);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_7()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 7);
        StartCoroutine(play_game()); // move to **scene*




    }
    public void btn_level_8()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 8);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_9()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 9);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_10()
    {
        btn_back.SetActive(false);
        level_play = 3;
        PlayerPrefs.SetInt("level_play", 10);
        StartCoroutine(play_game()); // move to **scene*
    }
    /// <summary>
    /// This is the first button of the second group: the scene index becomes 4, and the stored slot
    /// starts again at 1.
    /// </summary>
    public void btn_level_11()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 1);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_12()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 2);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_13()
    {

        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 3);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_14()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 4);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_15()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 5);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_16()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 6);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_17()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 7);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_18()
    {

        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 8);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_19()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 9);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_20()
    {
        btn_back.SetActive(false);
        level_play = 4;
        PlayerPrefs.SetInt("level_play", 10);
        StartCoroutine(play_game()); // move to **scene*
    }

    /// <summary>
    /// This is the first button of the third group: scene index 5, slot 1.
    /// </summary>
    public void btn_level_21()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 1);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_22()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 2);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_23()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 3);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_24()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 4);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_25()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 5);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_26()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 6);
        StartCoroutine(play_game()); // move to **scene*
    }


    public void btn_level_27()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 7);
        StartCoroutine(play_game()); // move to **scene*
    }
    public void btn_level_28()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 8);
        StartCoroutine(play_game()); // move to **scene*

    }
    public void btn_level_29()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 9);
        StartCoroutine(play_game()); // move to **scene*
    }
    /// <summary>
    /// This is the last button: scene 5, slot 10.
    /// </summary>
    public void btn_level_30()
    {
        btn_back.SetActive(false);
        level_play = 5;
        PlayerPrefs.SetInt("level_play", 10);
        StartCoroutine(play_game()); // move to **scene*
    }

    /// <summary>
    /// Only shows the loading UI and then waits one second. It does not load a scene itself; Update
    /// does that once the bar is full.
    /// </summary>
    IEnumerator play_game()// **scene*
    {

        // Resets the time scale to 1, because WaitForSeconds and the Time.deltaTime used to fill
        // the bar would both stall under a time scale of 0.
        Time.timeScale = 1;
        // Once this text is active, Update ignores Escape.
        txt_loading.SetActive(true);
        progbar.gameObject.SetActive(true);
        loadingtext.gameObject.SetActive(true);
        sliderText.gameObject.SetActive(true);
        loadingtext.text = "Loading...";




        yield return new WaitForSeconds(1);

    }

    /// <summary>
    /// Writes 0 only for keys that do not exist yet, so saved unlocks stay as they are on later
    /// launches. Keys load_11 and load_21 are not written here, and PlayerPrefs.GetInt returns 0
    /// for a missing key anyway.
    /// </summary>
    private void initializePlayerPrefs()
    {
        if (!PlayerPrefs.HasKey("load_2"))
        {
            PlayerPrefs.SetInt("load_2", 0);
        }

        if (!PlayerPrefs.HasKey("load_3"))
        {
            PlayerPrefs.SetInt("load_3", 0);
        }
        if (!PlayerPrefs.HasKey("load_4"))
        {
            PlayerPrefs.SetInt("load_4", 0);
        }
        if (!PlayerPrefs.HasKey("load_5"))
        {
            PlayerPrefs.SetInt("load_5", 0);
        }
        if (!PlayerPrefs.HasKey("load_6"))
        {
            PlayerPrefs.SetInt("load_6", 0);
        }
        if (!PlayerPrefs.HasKey("load_7"))
        {
            PlayerPrefs.SetInt("load_7", 0);
        }
        if (!PlayerPrefs.HasKey("load_8"))
        {
            PlayerPrefs.SetInt("load_8", 0);
        }
        if (!PlayerPrefs.HasKey("load_9"))
        {
            PlayerPrefs.SetInt("load_9", 0);
        }
        if (!PlayerPrefs.HasKey("load_10"))
        {
            PlayerPrefs.SetInt("load_10", 0);
        }

        if (!PlayerPrefs.HasKey("load_12"))
        {
            PlayerPrefs.SetInt("load_12", 0);
        }
        if (!PlayerPrefs.HasKey("load_13"))
        {
            PlayerPrefs.SetInt("load_13", 0);
        }
        if (!PlayerPrefs.HasKey("load_14"))
        {
            PlayerPrefs.SetInt("load_14", 0);
        }
        if (!PlayerPrefs.HasKey("load_15"))
        {
            PlayerPrefs.SetInt("load_15", 0);
        }
        if (!PlayerPrefs.HasKey("load_16"))
        {
            PlayerPrefs.SetInt("load_16", 0);
        }
        if (!PlayerPrefs.HasKey("load_17"))
        {
            PlayerPrefs.SetInt("load_17", 0);
        }
        if (!PlayerPrefs.HasKey("load_18"))
        {
            PlayerPrefs.SetInt("load_18", 0);
        }
        if (!PlayerPrefs.HasKey("load_19"))
        {
            PlayerPrefs.SetInt("load_19", 0);
        }
        if (!PlayerPrefs.HasKey("load_20"))
        {
            PlayerPrefs.SetInt("load_20", 0);
        }
        if (!PlayerPrefs.HasKey("load_22"))
        {
            PlayerPrefs.SetInt("load_22", 0);
        }
        if (!PlayerPrefs.HasKey("load_23"))
        {
            PlayerPrefs.SetInt("load_23", 0);
        }
        if (!PlayerPrefs.HasKey("load_24"))
        {
            PlayerPrefs.SetInt("load_24", 0);
        }
        if (!PlayerPrefs.HasKey("load_25"))
        {
            PlayerPrefs.SetInt("load_25", 0);
        }
        if (!PlayerPrefs.HasKey("load_26"))
        {
            PlayerPrefs.SetInt("load_26", 0);
        }
        if (!PlayerPrefs.HasKey("load_27"))
        {
            PlayerPrefs.SetInt("load_27", 0);
        }
        if (!PlayerPrefs.HasKey("load_28"))
        {
            PlayerPrefs.SetInt("load_28", 0);
        }
        if (!PlayerPrefs.HasKey("load_29"))
        {
            PlayerPrefs.SetInt("load_29", 0);
        }
        if (!PlayerPrefs.HasKey("load_30"))
        {
            PlayerPrefs.SetInt("load_30", 0);
        }
        // Gives the slot key a default of 0 until a level button overwrites it with a value from 1
        // to 10.
        if (!PlayerPrefs.HasKey("level_play"))
        {
            PlayerPrefs.SetInt("level_play", 0);
        }
    }
    /// <summary>
    /// Any value other than 1 leaves the object in the state it has in the scene. The check runs
    /// once, from Start, so unlocks saved while this screen is open show only the next time it
    /// loads.
    /// </summary>
    private void LockOrUnlockCheck()
    {
        if (PlayerPrefs.GetInt("load_2") == 1)
        {
            load_2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_3") == 1)
        {
            load_3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_4") == 1)
        {
            load_4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_5") == 1)
        {
            load_5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_6") == 1)
        {
            load_6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_7") == 1)
        {
            load_7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_8") == 1)
        {
            load_8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_9") == 1)
        {
            load_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_10") == 1)
        {
            load_10.SetActive(false);
        }
        // load_11 has no default written at startup, so a missing key reads as 0 here and the
        // object stays visible.
        if (PlayerPrefs.GetInt("load_11") == 1)
        {
            load_11.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_12") == 1)
        {
            load_12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_13") == 1)
        {
            load_13.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_14") == 1)
        {
            load_14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_15") == 1)
        {
            load_15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_16") == 1)
        {
            load_16.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_17") == 1)
        {
            load_17.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_18") == 1)
        {
            load_18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_19") == 1)
        {
            load_19.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_20") == 1)
        {
            load_20.SetActive(false);
        }
        // The sequence jumps from 20 to 22; there is no check for a key load_21.
        if (PlayerPrefs.GetInt("load_22") == 1)
        {
            load_22.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_23") == 1)
        {
            load_23.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_24") == 1)
        {
            load_24.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_25") == 1)
        {
            load_25.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_26") == 1)
        {
            load_26.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_27") == 1)
        {
            load_27.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_28") == 1)
        {
            load_28.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_29") == 1)
        {
            load_29.SetActive(false);
        }
        if (PlayerPrefs.GetInt("load_30") == 1)
        {
            load_30.SetActive(false);
        }

    }
}
