/*
 * Drives the main menu. Start marks GlobalData as being in scene 1, sets the banner and ad flags,
 * defaults to touch control and hides the four control-choice objects. OnControll shows that
 * panel, while OnTilt and OnTouch set GlobalData.isAcc and close it. The remaining handlers load
 * the game scene or open a store page, and every handler plays the click sound only when
 * GlobalData.isSound is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSceneController : MonoBehaviour {
    public GameObject imgcontroll;
    public GameObject btnTilt;
    public GameObject btnTouch;
    public GameObject btnClose;
	public AudioSource Sound;

	// Use this for initialization
	void Start () {
		GlobalData.GameScene = 1;
        GlobalData.BannerBool = false;
        GlobalData.LateAD = true;
		imgcontroll.SetActive(false);
        btnTilt.SetActive(false);
        btnTouch.SetActive(false);
        btnClose.SetActive(false);
        GlobalData.isAcc = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnPlay()
	{
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		// Loads the scene at build index 1.
		Application.LoadLevel(1);        
	}
    public void OnControll()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
        imgcontroll.SetActive(true);
        btnTilt.SetActive(true);
        btnTouch.SetActive(true);
        btnClose.SetActive(true);
    }
    public void OnTilt()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
        // OnClose plays the click again, so with sound on Sound.Play is called twice and the clip
        // restarts.
        GlobalData.isAcc = true;
        OnClose();
    }
    public void OnTouch()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
        GlobalData.isAcc = false;
        OnClose();
    }
    public void OnClose()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		imgcontroll.SetActive(false);
        btnTilt.SetActive(false);
        btnTouch.SetActive(false);
        btnClose.SetActive(false);
    }
    public void OnFb()
    { 
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
    }
    public void OnTwt()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
    }
    public void OnReview()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
    }
    public void OnMore()
    {
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");   
    }
}
