/*
 * Acts as a share button for a level's best time. On click it shows a pressed material, plays its
 * sound and waits briefly, then opens either a Facebook feed dialog or a tweet page in the
 * browser. Start turns levelname into a lowercase key prefix and an uppercase display form. The
 * time it shares is the "<lowercase>_niceTime" string read from PlayerPrefs. Update greys the
 * label and turns off the collider while disabled is set.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class shareScoreTitle : MonoBehaviour
{
    public Material[] materials;
    public string levelname = "Suburbia";
    private string lowername = "suburbia";
    private string uppername = "SUBURBIA";
    public bool facebook;
    public bool twitter;
    public TextMesh teksti;
    /// <summary>
    /// Index 0 holds the label's own color, taken at Start; index 1 is a half-transparent grey used
    /// while disabled.
    /// </summary>
    private Color[] colors;
    private string screenshotCompletePath;
    private string screenshotName;
    /// <summary>
    /// Blocks a second Click while one is still running; it is cleared one frame after the URL
    /// opens.
    /// </summary>
    private bool clicked;
    private bool disabled;
    private string twitterAddress = "http://twitter.com/intent/tweet";
    private string fbAddress = "http://www.facebook.com/dialog/feed";
    private string fbAppId = "YOUR_FACEBOOK_APP_ID";
    public string text = "Played Pako and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
    public string url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
    public string pictureLink = "http://games.example/pako/icon/";
    public string name2 = "Playing PAKO";
    public string caption = "New high score!";
    public string description = "00:54.32";
    private string redirectUri = "http://www.facebook.com/";
    public string related = "@galdetec";
    public string lang = "en";
    private string osoite;
    public virtual void Start()
    {
        colors = new Color[2];
        colors[0] = this.teksti.color;
        colors[1] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
        this.clicked = false;
        // Material slots are used as 0 normal, 1 pressed and 2 disabled, and each is used only if
        // the array is long enough.
        if (this.materials.Length > 0) this.renderer.material = this.materials[0];
        // For levelname "Mall" this gives the key "mall_niceTime" and the display text "MALL".
        lowername = this.levelname.ToLower();
        uppername = this.levelname.ToUpper();
    }
    public virtual void Update()
    {
        if (!this.disabled)
        {
            this.gameObject.collider.enabled = true;
            this.teksti.color = colors[0];
        }
        else
        {
            this.gameObject.collider.enabled = false;
            if (this.materials.Length > 2) this.renderer.material = this.materials[2];
            this.teksti.color = colors[1];
        }
    }
    public virtual IEnumerator Click()
    {
        if (this.clicked) yield break;
        this.clicked = true;
        if (this.materials.Length > 1) this.renderer.material = this.materials[1];
        if (this.audio) this.audio.Play();
        // WaitForSeconds counts scaled time, so multiplying by timeScale keeps the press at about
        // 0.06 real seconds; at 0.5 it waits 0.03 scaled seconds. At timeScale 0 the wait would
        // never end, so it is skipped.
        if (Time.timeScale > 0)
        {
            yield return new WaitForSeconds(0.06f * Time.timeScale);
        }
        if (this.materials.Length > 0) this.renderer.material = this.materials[0];
        // Facebook wins if both flags are set; with neither set, only the press animation and
        // sound happen.
        if (this.facebook)
        {
            this.pictureLink = "http://games.example/pako/icon/" + this.lowername + ".jpg";
            this.name2 = "Got highscore on " + this.uppername + ": " + PlayerPrefs.GetString(this.lowername + "_niceTime") + "!";
            this.description = "Can YOU beat me?";
            this.caption = "Pako Car Chase Simulator";
            this.text = "Played PAKO and got highscore at " + this.uppername + ": " + PlayerPrefs.GetString(this.lowername + "_niceTime") + ". Can YOU beat me? @galdetec #pakohighscore #noescape";
            this.osoite = this.fbAddress + "?app_id=" + this.fbAppId + "&link=" + WWW.EscapeURL(this.url) + "&name=" + WWW.EscapeURL(this.name2) + "&caption=" + WWW.EscapeURL(this.caption) + "&description=" + WWW.EscapeURL(this.description) + "&picture=" + WWW.EscapeURL(this.pictureLink) + "&redirect_uri=" + WWW.EscapeURL(this.redirectUri);
            // EscapeURL writes a space as '+' and a literal plus as %2B, so this only turns
            // encoded spaces into %20.
            this.osoite = this.osoite.Replace("+", "%20");
            Application.OpenURL(osoite);
        }
        else if (this.twitter)
        {
            this.text = "Played PAKO and got highscore at " + this.uppername + ": " + PlayerPrefs.GetString(this.lowername + "_niceTime") + ". Can YOU beat me? @galdetec #pakohighscore #noescape";
            this.osoite = this.twitterAddress + "?text=" + WWW.EscapeURL(this.text) + "&lang=" + WWW.EscapeURL(lang);
            this.osoite = this.osoite.Replace("+", "%20");
            Application.OpenURL(osoite);
        }
        yield return null;
        this.clicked = false;
    }
}
