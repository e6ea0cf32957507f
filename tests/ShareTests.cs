/*
 * Checks the share buttons. Each touch opens a URL, in touch order, built from the button's text,
 * the networks it is flagged for and the stored nice time. The Facebook post button and the GUI
 * twitter button post through EasySocial. The rate button also sets NagTime. About a second later
 * the title scene is loaded. A twitter-only score share still opens its tweet while time is
 * stopped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sharing.</summary>
public class ShareTests : GameTest
{
	[Fact]
	public void ShareButtonsOpenTheirUrlsAndPostThroughEasySocial ()
	{
		PlayerPrefs.SetString ("mall_niceTime", "01:23.46");
		// The numbers passed to Button give each button its own spot, so touches don't land on
		// each other.
		var tweet = Button<nappi> (-8);
		tweet.renderer.material = new Material ();
		// A button flagged for both networks opens the tweet URL and then the feed dialog URL.
		tweet.twitter = tweet.facebook = true;
		tweet.text = "Hi #pako";
		var share = Button<shareScoreTitle> (-4);
		share.levelname = "Mall";
		share.facebook = true;
		var open = Button<openUrl> (0);
		var rating = Button<rate> (4);
		var post = Button<postFacebook> (8);
		Make ("js", typeof (JSExample));
		Engine.Frame ();
		foreach (var b in new MonoBehaviour[] { tweet, share, open, rating, post }) Touch (b.gameObject);
		Engine.PressButton ("Post text to twitter");
		Run (0.3f);
		Assert.Equal (new[] {
			"http://twitter.com/intent/tweet?text=Hi+%23pako&url=https%3a%2f%2fitunes.apple.com%2ffi%2fapp%2fidYOUR_APP_ID&related=%40examplestudio&lang=en",
			"http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3a%2f%2fitunes.apple.com%2ffi%2fapp%2fidYOUR_APP_ID&picture=http%3a%2f%2fstudio.example%2flogo%2f120x60pako.png&name=&caption=&description=&redirect_uri=",
		}, Engine.OpenedUrls.Take (2));
		// The score share builds its name from the level name in capitals and the stored
		// mall_niceTime.
		Assert.Contains ("&name=Got%20highscore%20on%20MALL%3a%2001%3a23.46%21&", Engine.OpenedUrls[2]);
		Assert.Equal ("http://facebook.com/", Engine.OpenedUrls[3]);
		Assert.Equal ("market://details?id=com.example.pako", Engine.OpenedUrls[4]);
		// Touching the rate button opens the store URL and writes 20 to NagTime.
		Assert.Equal (20, PlayerPrefs.GetInt ("NagTime"));
		Assert.Equal (new[] { "Facebook EasySocial post to facebook.", "Twitter EasySocial post to twitter." }, EasySocial.Posts.Select (p => p.Network + " " + p.Text));
		Assert.Contains ("twitter event result: Success", Engine.Log);
		Run (1);
		Assert.Equal ("title", Application.loadedLevelName);
	}

	[Fact]
	public void ShareScoreTitleTweetsWhenNotForFacebookAlsoWhilePaused ()
	{
		PlayerPrefs.SetString ("suburbia_niceTime", "00:54.32");
		var share = Button<shareScoreTitle> ();
		share.twitter = true;
		Engine.Frame ();
		// The touch happens while time is stopped, and the tweet URL is still opened.
		Time.timeScale = 0;
		Touch (share.gameObject);
		Assert.Equal ("http://twitter.com/intent/tweet?text=Played%20PAKO%20and%20got%20highscore%20at%20SUBURBIA%3a%2000%3a54.32.%20Can%20YOU%20beat%20me%3f%20%40galdetec%20%23pakohighscore%20%23noescape&lang=en", Engine.OpenedUrls.Single ());
	}
}
