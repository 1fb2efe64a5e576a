/*
 * Builds the game's scene in code by attaching game scripts and engine components to named
 * objects, and Program.Main calls it before CoreXT._Init and the first frame. On-screen controls
 * go through Gui, which puts the object at a viewport anchor and gives it a GUITexture whose pixel
 * inset sets its size and offset. Texture fields that scripts draw are filled with 4 by 4 blank
 * textures. The weapon scripts get their projectile objects and spawn points assigned directly, as
 * the inspector would.
 */
using TELREVIK.iOS.GameKit;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The objects of the game's scene, with their scripts attached, as Unity loads them. The
	/// textures are blank placeholders.
	/// </summary>
	public static class Scene
	{
		public static void Build ()
		{
			// _Achievements carries an AudioSource next to GameKitXT and _Achievement;
			// GameKitXT.Start sets the Game Center authentication handler once frames run.
			GameObject achievements = new GameObject ("_Achievements");
			achievements.AddComponent<AudioSource> ();
			achievements.AddComponent<GameKitXT> ();
			achievements.AddComponent<_Achievement> ();
			new GameObject ("Dashboard").AddComponent<Dashboard_Gauges_Script> ();
			new GameObject ("Fuel").AddComponent<Fuel> ();

			// An inset whose x and y are minus half its width and height centres the texture on
			// the anchor: -256, -256 with 512 by 512 puts the background's middle at viewport 0.5,
			// 0.5.
			Gui ("GUI_Controls_background", 0.5f, 0.5f, new Rect { x = -256, y = -256, width = 512, height = 512 }).AddComponent<GUI_Controls_background> ().tex = new Texture2D (4, 4);
			Gui ("GUI_FLIR_heading_frame", 0.5f, 1f, new Rect { x = -100, y = -290, width = 200, height = 70 }).AddComponent<GUI_FLIR_heading_frame> ();
			// This inset starts at zero, so the 100 by 40 rectangle extends right and up from 0.1,
			// 0.9 instead of being centred on it.
			Gui ("Tutorial_unactive", 0.1f, 0.9f, new Rect { width = 100, height = 40 }).AddComponent<Tutorial_unactive> ();
			Gui ("Twitter", 0.9f, 0.9f, new Rect { x = -32, y = -32, width = 64, height = 64 }).AddComponent<Twitter> ();
			Gui ("Weapons_note", 0.5f, 0.5f, new Rect { x = -128, y = -64, width = 256, height = 128 }).AddComponent<Weapons_note> ().weapons_note = new Texture2D (4, 4);
			Gui ("accelerometer_note", 0.5f, 0.5f, new Rect { x = -128, y = -64, width = 256, height = 128 }).AddComponent<accelerometer_note> ().accel_note = new Texture2D (4, 4);
			GameObject brake = Gui ("WheelBrake", 0.1f, 0.1f, new Rect { x = -32, y = -32, width = 64, height = 64 });
			brake.AddComponent<AudioSource> ();
			WheelBrake wheelBrake = brake.AddComponent<WheelBrake> ();
			wheelBrake.texOn = new Texture2D (4, 4);
			wheelBrake.texOff = new Texture2D (4, 4);

			GameObject road = new GameObject ("Road");
			// The road's material gets a mid-grey "Color" before the two green-colour scripts are
			// added to the same object.
			road.AddComponent<Renderer> ().material.SetColor ("Color", new Color (0.5f, 0.5f, 0.5f, 1f));
			road.AddComponent<_GreenColorTex_Road> ();
			road.AddComponent<_GreenColorTex> ();
			new GameObject ("Ambient").AddComponent<ambient_reset> ();

			// These five objects are created bare, with no components.
			foreach (string name in new[] { "Flir_camera", "Cockpit_camera", "spawnPoint", "spawnPoint_Cockpit", "spawnPointOutFlir" }) {
				new GameObject (name);
			}
			GameObject bullet = new GameObject ("Bullet");
			bullet.AddComponent<Rigidbody> ();
			GameObject gunObject = new GameObject ("Gun");
			gunObject.AddComponent<AudioSource> ();
			apache_gun gun = gunObject.AddComponent<apache_gun> ();
			// The bullet and, below, the rocket are plain objects with only a Rigidbody, handed to
			// the weapon scripts as bulletPrefab.
			gun.bulletPrefab = bullet.transform;
			gun.machine_gun_effect = new GameObject ("Machine_gun_effect").transform;
			GameObject rocket = new GameObject ("Rocket");
			rocket.AddComponent<Rigidbody> ();
			apache_rockets rockets = new GameObject ("Rockets").AddComponent<apache_rockets> ();
			rockets.bulletPrefab = rocket.transform;
			rockets.rocket_spawnPointL = new GameObject ("rocket_spawnPointL");
			rockets.rocket_spawnPointR = new GameObject ("rocket_spawnPointR");
			new GameObject ("Arcade").AddComponent<arcade_btn> ();
		}

		/// <summary>
		/// x and y are the anchor in viewport units from 0 to 1, stored as the transform position
		/// with z at zero. The object is returned so the caller can add its script.
		/// </summary>
		private static GameObject Gui (string name, float x, float y, Rect inset)
		{
			GameObject gui = new GameObject (name);
			gui.transform.position = new Vector3 (x, y, 0);
			gui.AddComponent<GUITexture> ().pixelInset = inset;
			return gui;
		}
	}
}
