using UnityEngine;

public class apache_rockets : MonoBehaviour
{
	public Transform bulletPrefab;
	public int savedTime;
	public static int  bullet_amount;
	public float fireRate = 0.1f;
	private float nextFire = 0.0f;
	public float weapon_Fire_Delay = 1.0f;
	private float weapon_Fire_Timer;
	public static int  default_amount;
	
	private Transform bulletL;
	private Transform bulletR;
	
	public GameObject rocket_spawnPointL;
	public GameObject rocket_spawnPointR;
	
	public virtual void  Awake (){
		
		// Rocket count depends on the saved vehicle name. Unknown or missing names fall back to
		// 38.
		if(PlayerPrefs.GetString("vehicle") == "apache"){
			bullet_amount = 38;		
		}
		else if (PlayerPrefs.GetString("vehicle") == "mi24"){
			bullet_amount = 80;		
		}
		else if (PlayerPrefs.GetString("vehicle") == "kiowa"){
			bullet_amount = 7;		
		}
		else if (PlayerPrefs.GetString("vehicle") == "tiger"){
			bullet_amount = 24;		
		}
		else{
			bullet_amount = 38;
		}
		
		default_amount = bullet_amount;
	}


	public virtual void  Update (){
		// A tap stays pending until the delay has passed. With no rockets left it is never
		// cleared.
		if(GUI_rockets.shooting == true){
        if(weapon_Fire_Timer >= weapon_Fire_Delay)  //fire only when the timer has reached next fire time
        {
		
	// Each count fires a pair, left and right, so 38 gives 38 pairs.
	if (bullet_amount > 0){

				bulletL = (Transform)Instantiate(bulletPrefab, rocket_spawnPointL.transform.position, rocket_spawnPointL.transform.rotation);
				bulletR = (Transform)Instantiate(bulletPrefab, rocket_spawnPointR.transform.position, rocket_spawnPointR.transform.rotation);
				bulletL.rigidbody.AddForce (transform.forward * 7000);
				// Both rockets get the same push along this object's forward.
				bulletR.rigidbody.AddForce (transform.forward * 7000);

			weapon_Fire_Timer = 0;  //reset the timer, so new bullet appears between delays
		bullet_amount--;
		weapon_Fire_Timer = 0; //reset the timer, so new bullet appears between delays
		GUI_rockets.shooting = false;
		}
        }
		}
		weapon_Fire_Timer += Time.deltaTime;   //update timer
		
	}
	
	public virtual void  Main (){}
}
