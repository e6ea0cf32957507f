/*
 * Global game state held in static fields: scores, run time, restart and game-over flags, screen
 * borders, power-up flags and an ad crash counter. Start clears the per-run flags and hides the
 * banner, GameOver shows the banner and counts the crash, and Reset clears the scores. Each
 * power-up method sets its flag and duration, and ReturnNormal clears all the flags and restores
 * the time scale.
 */
using UnityEngine;

public static class Score {
    
    public static int alkuMenu=1;
    
    public static int top=0;
    public static int bottom=0;
    public static int left=0;
    public static int right=0;
    public static int crashCount=0;
    public static int crashInterval=3;
    public static bool adTime=false;
    public static bool adPrepared=false;
    
    public static int score=0;
    public static int zombiescore=0;
	public static int civilianscore=0;
	public static float time=0;
	public static string niceTime="00:00.00";
	public static bool gameOver=false;
	public static bool restart=false;
	public static bool manualRestart=false;
	public static bool newRecord=false;
	public static bool shareScreen=false;
	public static float duration=2;
	public static bool shareButtons=false;

	//power-ups!
	public static bool godmode=false;
	public static bool poisoned=false;
	public static bool bullettime=false;
	
	public static float shareTolerance=14.99f;


	public static void Start () 
	{
	    manualRestart=false;
	    shareScreen=false;
	    
	    shareButtons=false;
		
		restart=false;
		// With crashInterval 3, PrepareAd runs when crashCount is 2, on the run before the count
		// reaches 3.
		if(crashCount==(crashInterval-1))PrepareAd();
		Mainos.PiilotaBanneri();

	
	}
	
	public static void Borders(int yla, int ala, int vasen, int oikee){
	    top=yla;
	    bottom=ala;
	    left=vasen;
	    right=oikee;
	
	}
	
	public static void GameOver()
	{
		Mainos.NaytaBanneri();
	    
		gameOver=true;
	    CrashCounter();

		
	}
	
	public static void Restart()
	{
		restart=true;
	}
	
	public static void PrepareAd()
	{

	}
	
	public static void AdTime()
	{
	    adTime=false;
	}
	
	public static void ZombieScore (int points)
	{
		zombiescore+=points;
		// Zombie points also add to the run time.
		time+=points;
		// The kill total persists across runs in PlayerPrefs.
		PlayerPrefs.SetInt("ZombieKillCount",PlayerPrefs.GetInt("ZombieKillCount")+points);
		
		float killCount=0;
		killCount=PlayerPrefs.GetInt("ZombieKillCount");
		
			// Only the highest tier reached is reported on each call. A total of 1500 reports the
			// 1000 achievement, not the 100 one.
			if (killCount>=100 && killCount<1000)GooglePlaySingleton.Instance.ReportAchievementProgress("ACHIEVEMENT_ID_KILLS_100", 100.0f);
			else if(killCount>=1000 && killCount<10000)GooglePlaySingleton.Instance.ReportAchievementProgress("ACHIEVEMENT_ID_KILLS_1000", 100.0f);
			else if(killCount>=10000)GooglePlaySingleton.Instance.ReportAchievementProgress("ACHIEVEMENT_ID_KILLS_10000", 100.0f);
			

	}
	
	public static void CivilianScore (int points)
	{
		civilianscore+=points;

	}
	
	public static void Add (int points)
	{
		score+=points;

	}
	
	public static void Minus (int points)
	{
		score-=points;

	}
	
	public static void Reset ()
	{
		score=0;
		zombiescore=0;
		civilianscore=0;
		newRecord=false;
		
	}

	
	public static void CrashCounter()
	{
	    // Starting from 0, the count goes 1, 2, 3 and sets adTime at 3. The next crash wraps it to
	    // 0, so with crashInterval 3 adTime is set on the third crash and every fourth one after
	    // that.
	    if(crashCount<crashInterval)crashCount++;
	    else crashCount=0;
	    
	    if(crashCount==crashInterval)adTime=true;
	}
	
	//olututoiminnot
	
	public static void ReturnNormal()
	{
	    Time.timeScale =  1.0f;
	    
	    godmode=false;
	    poisoned=false;
	    bullettime=false;
	
	}
	
	public static void BulletTime(float dur)
	{
	    
	    
	    
	    duration=dur;
	    bullettime=true;
	    
	    // Time runs at a tenth of normal speed until ReturnNormal sets it back to 1.
	    Time.timeScale=0.1f;
	
	
	}
	
	public static void Godmode(float dur)
	{
	    duration=dur;
	    
	    godmode=true;
	    
	    
	}
	
	public static void Poison(float dur)
	{
	    duration=dur;
	    
	    poisoned=true;
	    
	    
	}
	
	
}
