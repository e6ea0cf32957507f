/*
 * Draws a two-column grid of buttons that post text, or text with a screenshot, to four social
 * services through EasySocial, and logs each service's post result through handlers that are
 * subscribed while the component is enabled. Each button first checks the matching EasySocial Can
 * method and only logs a message when that check fails. The screenshot buttons capture to a fixed
 * name and pass the full path that EasySocial builds for that name.
 */
using UnityEngine;

public class JSExample : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	/// <summary>
	/// Subscribes the four result handlers to EasySocial's static events; OnDisable removes the
	/// same four, so a disabled or destroyed component is not left attached.
	/// </summary>
	public virtual void OnEnable() {
		EasySocial.facebookPostEvent += this.FacebookEvent;
		EasySocial.twitterPostEvent += this.TwitterEvent;
		EasySocial.sinaWeiboPostEvent += this.SWEvent;
		EasySocial.tencentWeiboPostEvent += this.TWEvent;
	}
    
	public virtual void OnDisable() 
	{
		EasySocial.facebookPostEvent -= this.FacebookEvent;
		EasySocial.twitterPostEvent -= this.TwitterEvent;
		EasySocial.sinaWeiboPostEvent -= this.SWEvent;
		EasySocial.tencentWeiboPostEvent -= this.TWEvent;
	}

	public virtual void OnGUI() {
		// Each button is half the screen wide and 100 pixels tall, and rows sit h+padding = 110
		// pixels apart, so the fourth row starts at y = 330.
		int w = Screen.width/2;
		int h = 100;
		int padding = 10;

		// GUI.Button returns true on the frame it is clicked, so each post runs once per click.
		if (GUI.Button(new Rect(0, 0, w, h), "Post text to twitter")) {
			if (EasySocial.CanPostToTwitter()) {
				// The Twitter text post passes null for both the second and third arguments, while
				// the other services' text posts pass a link as the third.
				EasySocial.PostToTwitter("EasySocial post to twitter.", null, null);
			} else {
				Debug.Log("Cannot post to twitter. Check device settings");
			}
		}

		if (GUI.Button(new Rect(w, 0, w, h), "Post text + screenshot to twitter")) {
			if (EasySocial.CanPostToTwitter()) {
				var screenshotName = "SS";
				// CaptureScreenshot is given only the name, and CompletePathForScreenshot turns
				// that same name into the path for the post call, so both must use the same
				// string.
				Application.CaptureScreenshot(screenshotName);

				var screenshotPath = EasySocial.CompletePathForScreenshot(screenshotName);
				EasySocial.PostToTwitter("EasySocial post to twitter with screenshot.", screenshotPath, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to twitter. Check device settings");
			}
		}

		//Facebook
		if (GUI.Button(new Rect(0, h+padding, w, h), "Post text to facebook")) {
			if (EasySocial.CanPostToFacebook()) {
				EasySocial.PostToFacebook("EasySocial post to facebook.", null, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to facebook. Check device settings");
			}
		}

		if (GUI.Button(new Rect(w, h+padding, w,h), "Post text + screenshot to facebook")) {
			if (EasySocial.CanPostToFacebook()) {
				var screenshotName = "SS";
				Application.CaptureScreenshot(screenshotName);

				var screenshotPath = EasySocial.CompletePathForScreenshot(screenshotName);
				EasySocial.PostToFacebook("EasySocial post to facebook with screenshot.", screenshotPath, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to facebook. Check device settings");
			}
		}

		//sina weibo
		if (GUI.Button(new Rect(0, (h+padding)*2, w, h), "Post text to SinaWeibo")) {
			if (EasySocial.CanPostToSinaWeibo()) {
				EasySocial.PostToSinaWeibo("EasySocial post to SinaWeibo.", null, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to SinaWeibo. Check device settings");
			}
		}

		if (GUI.Button(new Rect(w, (h+padding)*2, w,h), "Post text + screenshot to SinaWeibo")) {
			if (EasySocial.CanPostToSinaWeibo()) {
				var screenshotName = "SS";
				Application.CaptureScreenshot(screenshotName);

				var screenshotPath = EasySocial.CompletePathForScreenshot(screenshotName);
				EasySocial.PostToSinaWeibo("EasySocial post to SinaWeibo with screenshot.", screenshotPath, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to SinaWeibo. Check device settings");
			}
		}

		//tencent weibo
		if (GUI.Button(new Rect(0, (h+padding)*3, w, h), "Post text to TencentWeibo")) {
			if (EasySocial.CanPostToTencentWeibo()) {
				EasySocial.PostToTencentWeibo("EasySocial post to TencetWeibo.", null, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to TencentWeibo. Check device settings");
			}
		}

		if (GUI.Button(new Rect(w, (h+padding)*3, w,h), "Post text + screenshot to TencentWeibo")) {
			if (EasySocial.CanPostToTencentWeibo()) {
				var screenshotName = "SS";
				Application.CaptureScreenshot(screenshotName);

				var screenshotPath = EasySocial.CompletePathForScreenshot(screenshotName);
				EasySocial.PostToTencentWeibo("EasySocial post to TencentWeibo with screenshot.", screenshotPath, "http://game-site.example");
			} else {
				Debug.Log("Cannot post to TencentWeibo. Check device settings");
			}
		}
	}

	
	/// <summary>
	/// Each handler only logs the SocialResult it receives from the matching EasySocial event.
	/// </summary>
	public virtual void FacebookEvent(SocialResult result)
	{
		Debug.Log ("FB event result: " + result);
	}
	
	public virtual void TwitterEvent(SocialResult result)
	{
		Debug.Log ("twitter event result: " + result);
	}

	public virtual void SWEvent(SocialResult result)
	{
		Debug.Log ("SW event result: " + result);
	}

	public virtual void TWEvent(SocialResult result)
	{
		Debug.Log ("TW event result: " + result);
	}


}
