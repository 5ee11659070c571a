/*
 * Moves a car along z at a per-frame pace set by speed, while device tilt shifts and rolls it
 * inside sol..sag and the camera follows behind. Update, LateUpdate, Kenar, Gaz and Fren all
 * adjust the one speed field, and hiz turns it into the displayed figure. When a raycast 20 units
 * ahead hits a "trigger", the road grows by one 100-unit segment with traffic, and the segment two
 * back is removed. On the first collision the earned cash is saved, and OnGUI shows a game-over
 * panel with menu and restart buttons.
 */
using UnityEngine;

public class ArabaCoupeKontrol : MonoBehaviour
{
	public ParticleSystem kayanyazi;
	public ParticleSystem onluk;
	public float speed = 0.01f;
	public Transform yol;
	public Transform cam;
	private int sayac;
	public static float hiz;

	private Quaternion rot;
	private Quaternion rt;
	private float rotZ;
	public float sag;
	public float sol;

	public GUISkin mySkin;
	public GUISkin carpmabutton;
	private float posX;
	public Transform[] trafik;

	private int sira;
	private	float mesafe;
	public AudioClip carpti;
	public AudioClip frenle;
	private bool guibutton;
	public static int dista;
	public int carpan;

	// Use this for initialization
	void Start () 
	{
		rot = transform.rotation;
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Eased toward 0.5 by deltaTime/25 and divided by 1.0033 each frame: speed 0.4 at
		// deltaTime 0.02 lerps to 0.40008 and drops to about 0.3988.
		speed = Mathf.Lerp(speed, 0.5f, Time.deltaTime/25) / 1.0033f;
		// Holds speed × 290, with values above 145 shown as 144: speed 0.5 gives exactly 145, and
		// speed 0.6 gives 174, so 144.
		hiz = speed * 290f;
		if (hiz > 145)
						hiz = 144;	 					

	
		// Speed 0.5 gives about 0.47 units per frame, and the step is not scaled by deltaTime.
		transform.Translate(Vector3.forward * (speed / 1.6f) * 1.5f);

		transform.Translate(new Vector3(Input.acceleration.x / 8, 0));

		transform.position = new Vector3(transform.position.x , 0.5f, transform.position.z);
	
		mesafe = transform.position.z * 1.1f;
		posX = transform.position.x;
		// The clamp runs before Kenar, so Kenar's slowdown past ±3.3 needs sol or sag to lie
		// beyond that value.
		posX = Mathf.Clamp(posX, sol, sag);
		
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
		
		Kenar ();
	
		cam.transform.position = new Vector3(cam.transform.position.x, transform.position.y+2, transform.position.z - 4);
	
		// The upper bound is exclusive, so any trafik prefab can be chosen.
		sira = Random.Range(0, trafik.Length);
			
		if (Mathf.Abs(Input.acceleration.y) > 0.1f)
		{
			rotZ = transform.rotation.z - Input.acceleration.x / 20.0f;
			rotZ = Mathf.Clamp(rotZ, -0.03f, 0.03f);
			rt = new Quaternion(transform.rotation.x, transform.rotation.y, rotZ, transform.rotation.w);
			transform.rotation = rt;
		}
		else
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 10);
		}
		RaycastHit rchit = new RaycastHit();
		if (Physics.Raycast(transform.position, Vector3.forward, out rchit, 20) && rchit.collider.gameObject.tag == "trigger") 
		{



			sayac++;
			// sayac counts triggers: on the second one, yol2 is placed at z 200, traffic at z 300,
			// and yol0 is looked up for removal.
			Vector3 pos = new Vector3(0f, 0.45f, 100 * sayac);
			Transform clone;
			clone = Instantiate(yol, pos, Quaternion.identity) as Transform;
						
			if (sayac >1)
			{Instantiate(trafik[sira], pos + new Vector3(0, 0, 100), Quaternion.identity);}
						else
						{Instantiate(trafik[sira], pos, Quaternion.identity);}
				 
			clone.gameObject.name = "yol" + sayac.ToString();
			// Destroying the hit trigger keeps the next frame's raycast from spawning again.
			Destroy(rchit.collider.gameObject);

			if(sayac > 1)
			{
				string objadi = "yol" + (sayac -2).ToString();
				GameObject silme = GameObject.Find(objadi);
				Destroy(silme.gameObject);
				spawner.olustur = true;								
			}


		} 

	}
	
	void LateUpdate()
	{
		// Below 0.1, LateUpdate adds nothing, so a near-stopped speed is left to Update and Gaz.
		if(speed > 0.50f)
		{speed -= Time.deltaTime / 20;}
		 else if (speed > 0.1f && speed < 0.5f)
		{speed += Time.deltaTime / 40;}
		
	}
	void OnGUI()
	{	
		GUI.skin = mySkin;
		// The rects below are laid out on a 1280×800 canvas scaled to the screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, 			
		                           new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
	
		GUILayout.BeginArea(new Rect(1050,80, 150, 330));
		GUILayout.Space(16);
		GUILayout.Label("SPEED");
		GUILayout.Space(25);
		GUI.skin.label.fontSize = 30;
		GUILayout.BeginHorizontal();
		GUILayout.Label(Mathf.RoundToInt(hiz).ToString());
		GUI.skin.label.fontSize = 25;
		GUILayout.Label("KMH");
		GUILayout.EndHorizontal();
		GUILayout.Label("Distance " + Mathf.RoundToInt(mesafe).ToString());
		GUILayout.EndArea();

		
		GUI.skin = carpmabutton;
		if (guibutton)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, 			
			                           new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
			GUILayout.BeginArea(new Rect(0, 0, 1280, 800));
			GUI.Box(new Rect (0,0,1280,800), "Game Over");
			GUILayout.BeginArea(new Rect(700, 300, 600, 430));
			GUILayout.Space(70);
			GUILayout.Label("Near Miss :         "+ pickup.ask);
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			GUILayout.Label("Cash Bonus: x  "+ carpan);
			GUILayout.Space(25);
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			// This matches the amount added to the saved cash in OnCollisionEnter.
			GUILayout.Label("Total Cash :     "+ pickup.ask*carpan);
			GUILayout.Space(25);
			GUILayout.EndArea();
			if(GUI.Button(new Rect(250, 600, 350, 100),"Main Menu"))
			{Application.LoadLevel("anaMenu1"); Time.timeScale = 1;}
			
			// Reloading also resets timeScale, which otherwise stays changed across scene loads.
			if(GUI.Button(new Rect(650, 600, 350, 100),"Restart"))
			{Application.LoadLevel(Application.loadedLevel);Time.timeScale = 1;}
			GUILayout.EndArea();
		}
		
	}

	void Gaz()
	{
		if(hiz < 150)
		{speed += Time.deltaTime / 12;}

	}
		
	void Fren()
	{		
		if(speed > 0)
		{speed -= Time.deltaTime /6;
			audio.PlayOneShot(frenle);}
		
	}
	
	void Kenar()
	{
		if(transform.position.x < -3.3f && speed > 0.3f)
		{speed -= Time.deltaTime / 6;}
		if(transform.position.x > 3.3f && speed > 0.3f)
		{speed -= Time.deltaTime / 6f;}
		
		
		
	}
	void OnCollisionEnter ( Collision collision )
	{
		if(this.gameObject.tag == "Player" && !guibutton)
		{
			// Cash is the saved "Cash" value plus pickup.ask × carpan. Zeroing speed halts the
			// per-frame movement, and the guard keeps a second hit from adding the cash twice.
			guibutton = true;
			dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
			PlayerPrefs.SetInt("Cash", dolar.nakit);
			PlayerPrefs.Save();
			Time.timeScale = 0.0001f;	
			Debug.Log("carptin");
			audio.PlayOneShot(carpti);
			speed = 0;
		}

	}
	void OnTriggerEnter (Collider other) 
	{
		
		if(other.gameObject.tag == "Pickup")
		{
			
			kayanyazi.Play(kayanyazi);
			
		}
		
		if(other.gameObject.tag == "Pickup2")
		{
			
			onluk.Play(onluk);
		}
	}
}
