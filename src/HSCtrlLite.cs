using UnityEngine;
using System.Collections;

/// <summary>
/// Reading side of the score server for the online texts: a level's top list and the stored
/// time's rank, in HS2's style.
/// </summary>
public class HSCtrlLite : MonoBehaviour {
    
   string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
   string highscoreUrl = "http://scores.example/scoreServer/pako/display.php?";
   string rankUrl = "http://scores.example/scoreServer/pako/checkrank.php?";

   public string myText;
   public string rank;
   private string scoreString;

   //checkin rank of the stored time of levelcode, e.g. "mall_time"; also kept as "mall_rank"
   public virtual IEnumerator checkRank(string levelcode){

    string name = PlayerPrefs.GetString("RecordName");
    float score = Mathf.Round(PlayerPrefs.GetFloat(levelcode)*100);
    scoreString = (score/100).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

     string hash  = Md5.Md5Sum(name + scoreString + secretKey);
     string rank_url = rankUrl + "name=" + WWW.EscapeURL(name) + "&score=" + scoreString + "&level=" + levelcode + "&hash=" + hash;

     WWW hs_rank = new WWW(rank_url);
     yield return hs_rank; // Wait until the download is done

     if(!string.IsNullOrEmpty(hs_rank.error))
     {
        rank = string.Empty;
     } else {

     if (hs_rank.text.Length>5) rank = "99999";
     else rank = hs_rank.text;

     PlayerPrefs.SetString(levelcode.Replace("_time", "") + "_rank", rank);
     }
    }

    //READING highscore of a level
    public virtual IEnumerator getScores(string level){

     WWW hs_get = new WWW(highscoreUrl + "level=" + level);
     yield return hs_get; // Wait until the download is done

     if(!string.IsNullOrEmpty(hs_get.error)) {
        print("error getting the highscore: " + hs_get.error);
     } else {
         myText = hs_get.text;
     }
    }
}
