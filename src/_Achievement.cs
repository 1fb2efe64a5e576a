/*
 * Tracks one-time achievements and a running points total, both kept in PlayerPrefs and reported
 * through GameKitXT. Start loads each saved flag, where any nonzero value means already earned.
 * Every frame Update runs TakeOff and starts fresh Check and Crashes coroutines; each coroutine
 * waits one second, then tests static state from other scripts such as ground distance, speed,
 * crash and hit flags. Each award re-reads the saved total, adds its points, reports and saves the
 * new total, plays the sound, saves its flag as 1 and sets the field, so that award never repeats.
 */
using UnityEngine;
using System.Collections;

public class _Achievement : MonoBehaviour
{
	public TELREVIK.iOS.GameKit.GameKitXT csScript;


	
	public bool  takeoff;
	public bool  takeoff0;
	public bool  takeoff1;
	public bool  takeoff2;
	public bool  takeoff3;
	public bool  takeoff4;
	public bool  crash;
	public bool  fast_250;
	public bool  fast_400;
	
	public bool  landing;
	public bool  landing_hard;
	public bool  landing_perfect;
	public static bool  takeoff_done;
	
	public static bool  hellfireHit;
	public static bool  rocketHit;
	public static bool  hellfireHit_building;
	public static bool  rocketHit_building;
	
	
	
	/// <summary>
	/// Last total that was reported and saved; reset to 0 on Awake.
	/// </summary>
	public static int  leaderBoard;
	
	/// <summary>
	/// Unsaved guard for Crashes, so the crash counter rises at most once per instance of this
	/// component.
	/// </summary>
	private bool  crashed;

	
	public static int  soucet;
	public static int  previous_points;
	public static int  crashes;
	
	/// <summary>
	/// previous_points is read once here. TakeOff and Check re-read the saved total before each award.
	/// </summary>
	public virtual void  Awake (){
		// Static fields outlive scene loads, so they are cleared here for each new instance.
		takeoff_done = false;
		crashed = false;
		leaderBoard = 0;
		previous_points = PlayerPrefs.GetInt("achievement_points");
	}
	
	public virtual void  Start (){
		// Every flag below follows one rule: a missing key reads as 0 and so as not yet earned.
		if(PlayerPrefs.GetInt("takeoff") == 0){
		  takeoff = false;
		}
		else{
		  takeoff = true;
		}	
		if(PlayerPrefs.GetInt("crash") == 0){
		  crash = false;
		}
		else{
		  crash = true;
		}	
		if(PlayerPrefs.GetInt("fast_250") == 0){
		  fast_250 = false;
		}
		else{
		  fast_250 = true;
		}	
		if(PlayerPrefs.GetInt("fast_400") == 0){
		  fast_400 = false;
		}
		else{
		  fast_400 = true;
		}
		
		takeoff_done = false;
		
		if(PlayerPrefs.GetInt("landing") == 0){
		  landing = false;
		}
		else{
		  landing = true;
		}	
		if(PlayerPrefs.GetInt("landing_hard") == 0){
		  landing_hard = false;
		}
		else{
		  landing_hard = true;
		}	
		if(PlayerPrefs.GetInt("landing_perfect") == 0){
		  landing_perfect = false;
		}
		else{
		  landing_perfect = true;
		}	
		
		if(PlayerPrefs.GetInt("hellfire_Hit_vehicle") == 0){
		  hellfireHit = false;
		}
		else{
		  hellfireHit = true;
		}	
		if(PlayerPrefs.GetInt("rocket_Hit_vehicle") == 0){
		  rocketHit = false;
		}
		else{
		  rocketHit = true;
		}
		
		if(PlayerPrefs.GetInt("hellfire_Hit_building") == 0){
		  hellfireHit_building = false;
		}
		else{
		  hellfireHit_building = true;
		}	
		if(PlayerPrefs.GetInt("rocket_Hit_building") == 0){
		  rocketHit_building = false;
		}
		else{
		  rocketHit_building = true;
		}

		
		csScript = GetComponent (typeof(TELREVIK.iOS.GameKit.GameKitXT)) as TELREVIK.iOS.GameKit.GameKitXT;
		

	}
	
	public virtual void  TakeOff (){
		if(takeoff == false){
		
		// Only a ground distance above 5 counts; the award then happens once and is saved.
		if(Dashboard_Gauges_Script.groundHit.distance > 5){
			// Re-reads the saved total so earlier awards add up. For example, 100 saved gives 120.
			previous_points = PlayerPrefs.GetInt("achievement_points");
			leaderBoard = previous_points + 20;
			
				// The report comes before the save, with the same value, so the reported and
				// stored totals match.
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

			PlayerPrefs.SetInt("achievement_points", leaderBoard);
			audio.Play();
			PlayerPrefs.SetInt("takeoff", 1);
			takeoff = true;
		}
		}
	}
	
	
	
	public virtual IEnumerator  Check (){
		
		// Update starts a new Check every frame, so many wait at once; after the wait each
		// re-tests the flags, and the first to award sets them so the rest skip it.
		yield return new WaitForSeconds(1);
		
		if(!crash){
			if(helicopter_script.crashedHelicopter == true){

				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("osprey_crashes", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Crash landing successful", "what a pilot");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				// A crash award adds 30 points; the later awards add 20, 40, 40, 27, 28 and 20 in
				// that order.
				leaderBoard = previous_points + 30;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );
				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				// Saving the flag as 1 is what Start reads on later runs to keep this award from
				// repeating.
				PlayerPrefs.SetInt("crash", 1);
				crash = true;
	
			}
		
		}
		
		// The speed checks are independent: above 400 both fire in one pass, so 100 saved points
		// become 120 after this block and 160 after the next.
		if(!fast_250){
			if(Dashboard_Gauges_Script.rychlostInt > 250){
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("fast", 50);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Fly fast completed", "fast flight...");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 20;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("fast_250", 1);
				fast_250 = true;
				}
		}
		
		if(!fast_400){
			if(Dashboard_Gauges_Script.rychlostInt > 400){
				
				// Both speed awards report under the same id, each with a different second
				// argument.
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("fast", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Racing pilot completed", "Wow, you can fly really fast...good job!");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 40;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("fast_400", 1);
				fast_400 = true;
			}
		}
		
		
		// Vehicle and building hits come from static flags in two separate scripts, each with its
		// own saved key.
		if(!hellfireHit){
			if(Destruct.hellfire_done == true){
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("hellfire_vehicle", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Hell-fire hit", "nice shot");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 40;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("hellfire_Hit_vehicle", 1);
				hellfireHit = true;
			}
		}
		
		if(!rocketHit){
			if(Destruct.rocket_done == true){
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("rocket_vehicle", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Vehicle destroyed with rockets", "nice shot");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 27;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("rocket_Hit_vehicle", 1);
				rocketHit = true;
			}
		}
		
		
		if(!hellfireHit_building){
			if(Destruct_building.hellfire_done == true){
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("hellfire_building", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Hell-fire hit", "nice shot");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 28;
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("hellfire_Hit_building", 1);
				hellfireHit_building = true;
			}
		}
		
		if(!rocketHit_building){
			if(Destruct_building.rocket_done == true){
				
				TELREVIK.iOS.GameKit.GameKitXT.ReportAchievement("rocket_building", 100);
				TELREVIK.iOS.GameKit.GameKitXT.ShowBanner ("Building destroyed with rockets", "nice shot");
				
				previous_points = PlayerPrefs.GetInt("achievement_points");
				leaderBoard = previous_points + 20;

				TELREVIK.iOS.GameKit.GameKitXT.ReportScore("achievement_points", leaderBoard );

				PlayerPrefs.SetInt("achievement_points", leaderBoard);
				audio.Play();
				PlayerPrefs.SetInt("rocket_Hit_building", 1);
				rocketHit_building = true;
			}
		}
		
		yield return null;
		
	}
	
		public virtual IEnumerator  Crashes (){
		
		// The same one-second wait as Check, with a fresh coroutine started every frame.
		yield return new WaitForSeconds(1);
		
		if(!crashed){
		if(helicopter_script.crashedHelicopter == true){
			// The persisted crash count is bumped and reported; for example 3 saved becomes 4 in
			// both.
			crashes = PlayerPrefs.GetInt("crashes");
			PlayerPrefs.SetInt("crashes", crashes + 1);
			
			TELREVIK.iOS.GameKit.GameKitXT.ReportScore("crashes", crashes + 1 );

			crashed = true;
			
		}
		}
		
		
	}
	
	
	/// <summary>
	/// Per frame, TakeOff runs at once while the coroutine checks land one second later.
	/// </summary>
	public virtual void  Update (){
		TakeOff();

		StartCoroutine(Check());
		StartCoroutine(Crashes());
	}
	
	public virtual void  Main (){}
}
