/*
 * Fires one machine-gun shot per GUI_gun.shooting request, at most once per weapon_Fire_Delay
 * seconds, from a spawn point chosen by the current view.
 */
using UnityEngine;

public class apache_gun : MonoBehaviour
{
	public Transform bulletPrefab;
	public Transform machine_gun_effect;
	public int savedTime;
	public static int  bullet_amount;
	public static int  defaultBullet_amount;
	public float fireRate = 0.1f;
	private float nextFire = 0.0f;
	public GameObject minigun;
	public GameObject minigunCockpit;
	public float weapon_Fire_Delay = 1.0f;
	private float weapon_Fire_Timer;
	private Transform bullet;
	
	
	
	public virtual void  Awake (){
		// Starts at 1200 rounds, or 450 when the saved vehicle string is tiger;
		// defaultBullet_amount keeps the starting value.
		bullet_amount = 1200;
		minigun = GameObject.Find ("Flir_camera");
		minigunCockpit = GameObject.Find ("Cockpit_camera");
		
		if(PlayerPrefs.GetString("vehicle") == "tiger"){
			bullet_amount = 450;
		}
		
		defaultBullet_amount = bullet_amount;
	}
	
	
	public virtual void  Update (){
		if(GUI_gun.shooting == true){
        // The timer grows every frame, even while idle, so after a pause the first request fires
        // at once.
        if(weapon_Fire_Timer >= weapon_Fire_Delay)  //fire only when the timer has reached next fire time
        {
		
	if (bullet_amount > 0){
		
		// Flir and cockpit views fire only while their camera object is active; the outside view
		// needs a spawnPointOutFlir object and adds a muzzle effect.
		if(Flir_script.inFlir == true){
			
			if (minigun.active == true){
			bullet = (Transform)Instantiate(bulletPrefab, GameObject.Find("spawnPoint").transform.position, minigun.transform.rotation);
			bullet.rigidbody.AddForce (transform.forward * 1000);
			}
			
		}
		
			else if(Flir_script.inCockpit == true){
			
				if(minigunCockpit.active == true){
				bullet = (Transform)Instantiate(bulletPrefab, GameObject.Find("spawnPoint_Cockpit").transform.position, minigunCockpit.transform.rotation);
				bullet.rigidbody.AddForce (transform.forward * 1000);
				}
	
			}
			
			else{
					
			if (GameObject.Find ("spawnPointOutFlir")!=null){
			bullet = (Transform)Instantiate(bulletPrefab, GameObject.Find("spawnPointOutFlir").transform.position, minigun.transform.rotation);
			bullet.rigidbody.AddForce (transform.forward * 1000);
			
			Instantiate (machine_gun_effect, GameObject.Find("spawnPointOutFlir").transform.position, GameObject.Find("spawnPointOutFlir").transform.rotation);
			}
			
			
			}
		
			
		weapon_Fire_Timer = 0;  //reset the timer, so new bullet appears between delays
		audio.Play();
		// Two rounds per shot, so 1200 allows 600 shots; sound, ammo and timer are spent even when
		// the branch above spawned nothing.
		bullet_amount = bullet_amount - 2;
		weapon_Fire_Timer = 0; //reset the timer, so new bullet appears between delays
		// Each request yields one shot; with no ammo left the flag stays raised.
		GUI_gun.shooting = false;
		}
		
        }
		}
		weapon_Fire_Timer += Time.deltaTime;   //update timer
		
	}
	

	
	public virtual void  Main (){}

}
