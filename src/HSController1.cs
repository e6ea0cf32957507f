using UnityEngine;
using System.Collections;


public class HSController1 : MonoBehaviour {
    

   string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
   string addScoreUrl = "http://scores.example/scoreServer/addscore.php?"; //be sure to add a ? to your url
   string highscoreUrl = "http://scores.example/scoreServer/display.php";
   string rankUrl = "http://scores.example/scoreServer/checkrank.php?";
   string namesUrl = "http://scores.example/scoreServer/dNames.php"; //dynamic names
   string timesUrl = "http://scores.example/scoreServer/dTimes.php"; //dynamic times

   public string myText;
   public string names;
   public string times;
   public string rank;
   private string scoreString;
   private string scoreMins;
   private string scoreSecs;
   private string scoreMicrosecs;

   public string levelTime = "Time";

	// Use this for initialization
   public virtual void Start () {
   		Demoday.demo = false;
   addScoreUrl = "http://scores.example/scoreServer/" + Application.loadedLevelName + "/addscore.php?"; //be sure to add a ? to your url
   highscoreUrl = "http://scores.example/scoreServer/" + Application.loadedLevelName + "/display.php";
   rankUrl = "http://scores.example/scoreServer/" + Application.loadedLevelName + "/checkrank.php?";
   namesUrl = "http://scores.example/scoreServer/" + Application.loadedLevelName + "/dNames.php"; //dynamic names
   timesUrl = "http://scores.example/scoreServer/" + Application.loadedLevelName + "/dTimes.php"; //dynamic times
   levelTime = Application.loadedLevelName + "_time" ;
   StartCoroutine(getNames()); //reads names of the highscore
   StartCoroutine(getTimes()); //reads time of the highscore
   if (PlayerPrefs.GetFloat(levelTime) > 1)
    {
    StartCoroutine(checkRank(PlayerPrefs.GetString("RecordName"), PlayerPrefs.GetFloat(levelTime)));
    }
	}

   //UPDATING highscore 
	public virtual  IEnumerator postScore(string name, float score){
   
    score = Mathf.Round(score*100);
    scoreString = score.ToString("F0");
    scoreSecs = scoreString.Substring(0, scoreString.Length-2);
    scoreMicrosecs = scoreString.Substring(scoreString.Length-2); 
    scoreString = scoreSecs + "." +scoreMicrosecs;
    

     string hash  = Md5.Md5Sum(name + scoreString + secretKey);
     string highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name) + "&score=" + scoreString + "&hash=" + hash;

    // this is a GET request, which makes the game vulnerable to score spoofing.
    // A better way is to use a POST request.
    
     WWW hs_post = new WWW(highscore_url);
     yield return hs_post; // Wait until the download is done

     if(!string.IsNullOrEmpty(hs_post.error)) 
     {
        print("There was an error posting the high score: " + hs_post.error);
     } else {
     PlayerPrefs.SetInt("Posted", 1);
     }
         
    }

    //checkin rank
    public virtual  IEnumerator checkRank(string name, float score){

    score = Mathf.Round(score*100);

    scoreString = score.ToString("F0");
    scoreSecs = scoreString.Substring(0, scoreString.Length-2);
    scoreMicrosecs = scoreString.Substring(scoreString.Length-2); 
    scoreString = scoreSecs + "." +scoreMicrosecs;
    

     string hash  = Md5.Md5Sum(name + scoreString + secretKey);
     string rank_url = rankUrl + "name=" + WWW.EscapeURL(name) + "&score=" + scoreString + "&hash=" + hash;

     WWW hs_rank = new WWW(rank_url);
     yield return hs_rank; // Wait until the download is done

     if(!string.IsNullOrEmpty(hs_rank.error))
     {
        rank = string.Empty;
     } else {

     int pituus = hs_rank.text.Length;
     if (pituus>5) rank = "99999";
     else rank = hs_rank.text;

     PlayerPrefs.SetInt("Ranked", 1);
     }
         
    }
    //END UPDATE highscore 

    //READING highscore 
    public virtual  IEnumerator getScores(){

     WWW hs_get = new WWW(highscoreUrl);
     yield return hs_get; // Wait until the download is done

     if(!string.IsNullOrEmpty(hs_get.error)) {
        print("error getting the highscore: " + hs_get.error);
     } else {
         myText = hs_get.text;
     }
    }

    //READING NAMES
    public virtual  IEnumerator getNames(){

     WWW names_get = new WWW(namesUrl);
     yield return names_get; // Wait until the download is done

     if(!string.IsNullOrEmpty(names_get.error)) {
        print("error getting the names: " + names_get.error);
     } else {
         names = names_get.text;
     }
    }

    //READING TIMES
    public virtual  IEnumerator getTimes(){

     WWW times_get = new WWW(timesUrl);
     yield return times_get; // Wait until the download is done

     if(!string.IsNullOrEmpty(times_get.error)) {
        print("error getting the names: " + times_get.error);
     } else {
         times = times_get.text;
     }
    }
    //END READING highscore 
}
