/*
 * Opens a prefilled share page in the browser when clicked: a Twitter tweet intent built from
 * text, url, related and lang, and a Facebook feed dialog built from the app id, link, picture and
 * text fields. The two flags choose which pages open. When both are set, the Twitter page opens
 * first and the Facebook one about 0.1 seconds later. The button texture shows clicked only during
 * the Twitter branch.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class nappi : UnityEngine.MonoBehaviour
{
    private string twitterAddress;

    private string fbAddress;

    private string fbAppId;

    public string text;

    public string url;

    public string pictureLink;

    public string name2;

    public string caption;

    public string description;

    public string redirectUri;

    public string related;

    public string lang;

    public UnityEngine.Texture usual;

    public UnityEngine.Texture clicked;

    // Sharing Methods
    // Share via Twitter
    public bool twitter;

    // Share via Facebook
    public bool facebook;

    /// <summary>
    /// Serialized inspector values replace these defaults when the component is loaded, so each
    /// button can carry its own share content.
    /// </summary>
    public nappi()
    {
        twitterAddress = "http://twitter.com/intent/tweet";
        fbAddress = "http://www.facebook.com/dialog/feed";
        fbAppId = "YOUR_FACEBOOK_APP_ID";
        text = "Played Pako and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
        url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
        pictureLink = "http://studio.example/logo/120x60pako.png";
        name2 = string.Empty;
        caption = string.Empty;
        description = string.Empty;
        redirectUri = string.Empty;
        related = "@examplestudio";
        lang = "en";
    }

    public virtual void Start()
    {
        renderer.material.mainTexture = usual;
    }

    public virtual IEnumerator Click()
    {
        if (twitter)
        {
            renderer.material.mainTexture = usual;
            renderer.material.mainTexture = clicked;
            UnityEngine.Application.OpenURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(twitterAddress, "?text="), UnityEngine.WWW.EscapeURL(text)), "&url="), UnityEngine.WWW.EscapeURL(url)), "&related="), UnityEngine.WWW.EscapeURL(related)), "&lang="), UnityEngine.WWW.EscapeURL(lang)));
            yield return new UnityEngine.WaitForSeconds(0.1f);
            renderer.material.mainTexture = usual;
        }

        if (facebook)
        {
            // fbAppId is appended without escaping, unlike the other parameters. Empty name,
            // caption, description or redirect_uri values still appear as empty parameters.
            UnityEngine.Application.OpenURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(fbAddress, "?app_id="), fbAppId), "&link="), UnityEngine.WWW.EscapeURL(url)), "&picture="), UnityEngine.WWW.EscapeURL(pictureLink)), "&name="), UnityEngine.WWW.EscapeURL(name2)), "&caption="), UnityEngine.WWW.EscapeURL(caption)), "&description="), UnityEngine.WWW.EscapeURL(description)), "&redirect_uri="), UnityEngine.WWW.EscapeURL(redirectUri)));
        }
    }

    public new virtual void Main()
    {
    }
}
