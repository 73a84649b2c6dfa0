/*
 * Runs the HUD and menus of a driving level. Each frame it copies the car's speed, the shield
 * count and a coin figure from GlobalData into UI text, and turns on one shield icon per shield.
 * Each CheckPoint call raises GlobalData.iShieldNo and adds coins scaled by level to the total
 * stored in PlayerPrefs, which Update then reads back. When GlobalData.isFinish becomes true,
 * Update shows the completion canvas once and freezes time. Pausing sets Time.timeScale to 0 and
 * stops the car; every handler that resumes play or reloads a scene sets timeScale back to 1 and
 * restarts the car first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySceneController : MonoBehaviour
{
    public AudioSource Sound;
    public GameObject CanvasPause;
    public GameObject CanvasComplete;

    public GameObject imgShield1;
    public GameObject imgShield2;
    public GameObject imgShield3;

    /// <summary>
    /// txtCoin is written only while iShieldNo is 1 to 3 and iLevelNo is 1 to 5; otherwise it keeps
    /// whatever it last held.
    /// </summary>
    public Text txtCoin, txtSpeed , txtShield;

    /// <summary>
    /// The car whose speed is shown and whose S_Stop and S_Start calls go along with each change to
    /// Time.timeScale.
    /// </summary>
    public RCCCarControllerV2 CRccCarV2;
    /// <summary>
    /// Shown while one or two shields are held and hidden once all three are.
    /// </summary>
    public GameObject btnMore;
    public GameObject imgLoading;
 
    /// <summary>
    /// Hides the pause and completion canvases, all shield icons and the loading image, so nothing
    /// shows until Update or a button turns it on.
    /// </summary>
    void Start()
    {
        GlobalData.LateAD = true;
        GlobalData.GameScene = 2;
        GlobalData.BannerBool = false;

        CanvasPause.SetActive(false);
        CanvasComplete.SetActive(false);

        imgShield1.SetActive(false);
        imgShield2.SetActive(false);
        imgShield3.SetActive(false);

        imgLoading.SetActive(false);
    }

    void Update()
    {
        txtSpeed.text = "Speed : " + Mathf.CeilToInt(CRccCarV2.speed).ToString();
        // iSLD is assigned further down in this same method, so this text shows the value from the
        // previous frame.
        txtShield.text = GlobalData.iSLD.ToString() + "/3";

        // Any iShieldNo outside 1 to 3, such as 0, matches no branch, so the icons keep their last
        // state and iSLD and txtCoin are left as they were.
        if (GlobalData.iShieldNo == 1)
        {
            btnMore.SetActive(true);
          

            imgShield1.SetActive(true);
            imgShield2.SetActive(false);
            imgShield3.SetActive(false);

            GlobalData.iSLD = 1;

            // The coin text is 100 × level × shields. For example, shield 1 on level 3 shows 300.
            // This equals what CheckPoint adds over that many calls on one level, counting
            // iShieldNo up from zero.
            if (GlobalData.iLevelNo == 1)
            { txtCoin.text = "100"; }

            if (GlobalData.iLevelNo == 2)
            { txtCoin.text = "200"; }

            if (GlobalData.iLevelNo == 3)
            { txtCoin.text = "300"; }

            if (GlobalData.iLevelNo == 4)
            { txtCoin.text = "400"; }

            if (GlobalData.iLevelNo == 5)
            { txtCoin.text = "500"; }


        }

        else if (GlobalData.iShieldNo == 2)
        {
            btnMore.SetActive(true);

            imgShield1.SetActive(true);
            imgShield2.SetActive(true);
            imgShield3.SetActive(false);

            GlobalData.iSLD = 2;

            if (GlobalData.iLevelNo == 1)
            { txtCoin.text = "200"; }

            if (GlobalData.iLevelNo == 2)
            { txtCoin.text = "400"; }

            if (GlobalData.iLevelNo == 3)
            { txtCoin.text = "600"; }

            if (GlobalData.iLevelNo == 4)
            { txtCoin.text = "800"; }

            if (GlobalData.iLevelNo == 5)
            { txtCoin.text = "1000"; }
        }

        else if (GlobalData.iShieldNo == 3)
        {
            // With three shields, btnMore is hidden.
            btnMore.SetActive(false);

            imgShield1.SetActive(true);
            imgShield2.SetActive(true);
            imgShield3.SetActive(true);

            GlobalData.iSLD = 3;

            if (GlobalData.iLevelNo == 1)
            { txtCoin.text = "300"; }

            if (GlobalData.iLevelNo == 2)
            { txtCoin.text = "600"; }

            if (GlobalData.iLevelNo == 3)
            { txtCoin.text = "900"; }

            if (GlobalData.iLevelNo == 4)
            { txtCoin.text = "1200"; }

            if (GlobalData.iLevelNo == 5)
            { txtCoin.text = "1500"; }
        }

        // The coin total is reloaded from PlayerPrefs every frame, so a change saved by CheckPoint
        // shows up here on the next frame.
        GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
        // PlayerPrefs.GetInt returns 0 for a missing key, and CheckPoint never overwrites a stored
        // 3. With each stored value between 0 and 3, the sum of the five per-level keys lies
        // between 0 and 15.
        GlobalData.iShieldAll = PlayerPrefs.GetInt("iShieldT1L1") + PlayerPrefs.GetInt("iShieldT1L2") + PlayerPrefs.GetInt("iShieldT1L3") 
            + PlayerPrefs.GetInt("iShieldT1L4") + PlayerPrefs.GetInt("iShieldT1L5") ;
        Debug.Log("ishieldAll is = " + GlobalData.iShieldAll);

        if (GlobalData.isFinish)
        {
            GlobalData.LateAD = true;
            GlobalData.GameScene = 1;
            GlobalData.BannerBool = false;

            // Clearing the flag makes this block run once per finish, not on every following
            // frame.
            GlobalData.isFinish = false;
            CanvasComplete.SetActive(true);
            // Time.timeScale is global and stays at 0 across scene loads, which is why OnRestart,
            // OnMenu and OnNext set it back to 1 before loading.
            Time.timeScale = 0;
            CRccCarV2.S_Stop();
        }
    }

    /// <summary>
    /// Stops the car and shows the pause canvas before freezing time. OnContinue reverses these
    /// steps.
    /// </summary>
    public void OnPause()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }

        GlobalData.LateAD = true;
        CRccCarV2.S_Stop();
        CanvasPause.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Unfreezes time and restarts the car before reloading the current scene.
    /// </summary>
    public void OnRestart()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }

        Time.timeScale = 1;
        CRccCarV2.S_Start();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Same as OnRestart, but loads scene index 0.
    /// </summary>
    public void OnMenu()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }

        Time.timeScale = 1;
        CRccCarV2.S_Start();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Resumes play after OnPause by restarting the car, unfreezing time and hiding the pause
    /// canvas.
    /// </summary>
    public void OnContinue()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }

        CRccCarV2.S_Start();
        Time.timeScale = 1;
        CanvasPause.SetActive(false);
    }

    public void OnNext()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }

        imgLoading.SetActive(true);
        Time.timeScale = 1;
        CRccCarV2.S_Start();

        // The level number is not capped. At 6 or above, no branch in Update or CheckPoint
        // matches.
        GlobalData.iLevelNo += 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Plays the click sound if enabled, then opens an external store page. Time and the car are
    /// not touched.
    /// </summary>
    public void OnMore()
    {
        if (GlobalData.isSound)
        {
            Sound.Play();
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    /// <summary>
    /// Each call credits one checkpoint on the current level L. It raises iShieldNo by 1, adds 100
    /// × L coins to the stored total and saves it. Example: on level 2 with 50 stored coins, the
    /// total becomes 250.
    /// </summary>
    public void CheckPoint()
    {
        if (GlobalData.iLevelNo == 1)//100
        {
            GlobalData.iShieldNo += 1;

            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            GlobalData.iCoin += 100;

            PlayerPrefs.SetInt("iCoin", GlobalData.iCoin);
            PlayerPrefs.Save();
            // Reads the saved total back so GlobalData.iCoin matches what PlayerPrefs now holds.
            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            Debug.Log("iCoin is = " + PlayerPrefs.GetInt("iCoin"));

            // Only a stored 3 is kept. Any other stored value is replaced by the current
            // iShieldNo, even when that is smaller.
            if (PlayerPrefs.GetInt("iShieldT1L1") == 3) { }
            else
            {
                PlayerPrefs.SetInt("iShieldT1L1", GlobalData.iShieldNo);
                PlayerPrefs.Save();
                Debug.Log("iShieldT1L1 is = " + PlayerPrefs.GetInt("iShieldT1L1"));
            }
        }

        if (GlobalData.iLevelNo == 2)//200
        {
            GlobalData.iShieldNo += 1;

            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            GlobalData.iCoin += 200;

            PlayerPrefs.SetInt("iCoin", GlobalData.iCoin);
            PlayerPrefs.Save();
            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            Debug.Log("iCoin is = " + PlayerPrefs.GetInt("iCoin"));

            if (PlayerPrefs.GetInt("iShieldT1L2") == 3) { }
            else
            {
                PlayerPrefs.SetInt("iShieldT1L2", GlobalData.iShieldNo);
                PlayerPrefs.Save();
                Debug.Log("iShieldT1L2 is = " + PlayerPrefs.GetInt("iShieldT1L2"));
            }
        }

        if (GlobalData.iLevelNo == 3)//300
        {
            GlobalData.iShieldNo += 1;

            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            GlobalData.iCoin += 300;

            PlayerPrefs.SetInt("iCoin", GlobalData.iCoin);
            PlayerPrefs.Save();
            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            Debug.Log("iCoin is = " + PlayerPrefs.GetInt("iCoin"));

            if (PlayerPrefs.GetInt("iShieldT1L3") == 3) { }
            else
            {
                PlayerPrefs.SetInt("iShieldT1L3", GlobalData.iShieldNo);
                PlayerPrefs.Save();
                Debug.Log("iShieldT1L3 is = " + PlayerPrefs.GetInt("iShieldT1L3"));
            }
        }

        if (GlobalData.iLevelNo == 4)//400
        {
            GlobalData.iShieldNo += 1;

            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            GlobalData.iCoin += 400;

            PlayerPrefs.SetInt("iCoin", GlobalData.iCoin);
            PlayerPrefs.Save();
            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            Debug.Log("iCoin is = " + PlayerPrefs.GetInt("iCoin"));

            if (PlayerPrefs.GetInt("iShieldT1L4") == 3) { }
            else
            {
                PlayerPrefs.SetInt("iShieldT1L4", GlobalData.iShieldNo);
                PlayerPrefs.Save();
                Debug.Log("iShieldT1L4 is = " + PlayerPrefs.GetInt("iShieldT1L4"));
            }
        }

        if (GlobalData.iLevelNo == 5)//500
        {
            GlobalData.iShieldNo += 1;

            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            GlobalData.iCoin += 500;

            PlayerPrefs.SetInt("iCoin", GlobalData.iCoin);
            PlayerPrefs.Save();
            GlobalData.iCoin = PlayerPrefs.GetInt("iCoin");
            Debug.Log("iCoin is = " + PlayerPrefs.GetInt("iCoin"));

            if (PlayerPrefs.GetInt("iShieldT1L5") == 3) { }
            else
            {
                PlayerPrefs.SetInt("iShieldT1L5", GlobalData.iShieldNo);
                PlayerPrefs.Save();
                Debug.Log("iShieldT1L5 is = " + PlayerPrefs.GetInt("iShieldT1L5"));
            }

        }


    }
}
