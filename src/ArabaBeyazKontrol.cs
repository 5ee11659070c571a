/*
 * Drives a car forward along z, steering it by device tilt, clamping it sideways and keeping the
 * camera behind it. The speed field is shared state: Update eases it and applies drag, LateUpdate
 * pulls it toward a band, and Kenar, Gaz and Fren nudge it. When a forward raycast meets a
 * "trigger" object, the road gets its next segment and a random traffic prefab, and the segment
 * two steps back is deleted. A collision adds the run's cash to the PlayerPrefs "Cash" value,
 * nearly freezes time and makes OnGUI draw a game-over panel.
 */
using UnityEngine;

public class ArabaBeyazKontrol : MonoBehaviour
{
	public ParticleSystem kayanyazi;
	public ParticleSystem onluk;
	public float speed = 0.01f;
	public Transform yol;
	public Transform cam;
	private int sayac;
	/// <summary>
	/// Holds speed × 400, shown as 199 when above 200: speed 0.3 gives 120, and speed 0.6 gives
	/// 240, so 199.
	/// </summary>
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
		// Lerps toward 0.5 by deltaTime/25, then divides by 1.003 as drag: speed 0.2 at deltaTime
		// 0.02 becomes 0.20024, then 0.19964.
		speed = Mathf.Lerp(speed, 0.5f, Time.deltaTime / 25) / 1.003f ;
		hiz = speed * 400;
		if (hiz > 200)
						hiz = 199;	 					

	
		// This step is per frame and not scaled by deltaTime: speed 0.5 moves the car about 0.68
		// units.
		transform.Translate(Vector3.forward * (speed / 1.1f) * 1.5f);

		transform.Translate(new Vector3(Input.acceleration.x / 5, 0));

		transform.position = new Vector3(transform.position.x , 0.5f, transform.position.z);
	
		mesafe = transform.position.z * 1.1f;
		posX = transform.position.x;
		posX = Mathf.Clamp(posX, sol, sag);
		
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
		
		Kenar ();
	
		cam.transform.position = new Vector3(cam.transform.position.x, transform.position.y+2, transform.position.z - 4);
	
		// Random.Range with int bounds excludes the upper bound, so passing Length lets every trafik
		// entry be picked.
		sira = Random.Range(0, trafik.Length);
			
		if (Mathf.Abs(Input.acceleration.y) > 0.1f)
		{
			// Roll follows x tilt only while y tilt exceeds 0.1, and the raw z component is held
			// within ±0.03; otherwise the rotation slerps back to rot.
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
			// Road segment k sits at z = 100k: on the third trigger, yol3 goes to z 300, traffic
			// to z 400, and yol1 is destroyed; on the first trigger, traffic shares z 100 with the
			// road.
			Vector3 pos = new Vector3(0f, 0.45f, 100 * sayac);
			Transform clone;
			clone = Instantiate(yol, pos, Quaternion.identity) as Transform;
						
			if (sayac >1)
			{Instantiate(trafik[sira], pos + new Vector3(0, 0, 100), Quaternion.identity);}
						else
						{Instantiate(trafik[sira], pos, Quaternion.identity);}
				 
			clone.gameObject.name = "yol" + sayac.ToString();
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
		// Above 0.5, speed loses deltaTime/20; between 0.1 and 0.5 it gains deltaTime/40; at
		// exactly 0.5, or at 0.1 and below, it is left alone.
		if(speed > 0.50f)
		{speed -= Time.deltaTime / 20;}
		 else if (speed > 0.1f && speed < 0.5f)
		{speed += Time.deltaTime / 40;}
		
	}
	void OnGUI()
	{	
		GUI.skin = mySkin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, 			
		                           new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
	
		GUILayout.BeginArea(new Rect(1050,80, 150, 330));
		GUILayout.Space(16);
		GUILayout.Label("SPEED");
		GUILayout.Space(25);
		// These font sizes are set on the skin's shared label style, so they carry into later
		// labels and later frames.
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
			GUILayout.Label("Total Cash :     "+ pickup.ask*carpan);
			GUILayout.Space(25);
			GUILayout.EndArea();
			if(GUI.Button(new Rect(250, 600, 350, 100),"Main Menu"))
			{Application.LoadLevel("anaMenu1"); Time.timeScale = 1;}
			
			if(GUI.Button(new Rect(650, 600, 350, 100),"Restart"))
			{Application.LoadLevel(Application.loadedLevel); Time.timeScale = 1;}
			GUILayout.EndArea();
		}
		
	}

	void Gaz()
	{
		if(hiz < 200)
		{speed += Time.deltaTime / 12;}

	}
		
	void Fren()
	{		
		if(speed > 0)
		{speed -= Time.deltaTime /3;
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
			// guibutton makes this block run once. Setting speed to 0 is what halts the car,
			// because movement is per frame; the tiny timeScale keeps Lerp from building speed
			// back up.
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
			
			// The system converts to bool through UnityEngine.Object, so it plays with its
			// children while it exists.
			kayanyazi.Play(kayanyazi);
			
		}
		
		if(other.gameObject.tag == "Pickup2")
		{
			
			onluk.Play(onluk);
		}
	}
}
