/*
 * Controls the rally car in the endless road run. Each frame Update drifts the speed, moves the
 * car forward and by device tilt, clamps it to the road and rolls the body. A trigger hit by the
 * forward raycast places the next road piece and a traffic prefab ahead, and deletes a piece left
 * behind. LateUpdate keeps speed near the 0.1–0.5 band. OnGUI shows speed and distance; after the
 * first collision it also shows a game-over panel, and the cash earned has by then already been
 * saved to PlayerPrefs.
 */
using UnityEngine;

public class ArabaRallyKontrol : MonoBehaviour
{
	public ParticleSystem kayanyazi,onluk;
	public float speed=0.01f;	
	public Transform yol,cam;
	int sayac=0;
	public int carpan;
	public static float hiz;
	Quaternion rot,rt;
	float rotZ;
	public float sag,sol; 
		
	public GUISkin mySkin,carpmabutton;

	
	float posX;
	public Transform[] trafik;
	int sira;
	float mesafe;
	public AudioClip carpti,frenle;
	/// <summary>
	/// Flips once on the first collision so the payout and the game-over panel happen a single
	/// time.
	/// </summary>
	bool guibutton;

	public static int dista;

	
	void Start () {
		
		rot=transform.rotation;
		Time.timeScale = 1; 
 
	
	}
	
	
	void Update () 
	{
		// The same ease toward 0.5, with a stronger 1.0035 divisor: speed 0.3 at deltaTime 0.02
		// becomes 0.30016 / 1.0035 ≈ 0.2991.
		speed=Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/1.0035f;	
		hiz = speed * 320;
		// The readout is speed × 320, and values above 159 become 158: speed 0.5 (160) reads 158,
		// while 0.49 reads 156.8.
		if(hiz>159)
		{
			hiz=158;
			
		}
		transform.Translate(Vector3.forward*(speed/1.2f)*1.5f);
		// Tilt is divided by 4 here, a larger sideways step than the other cars; y is then pinned
		// to 0.5 and x clamped to sol..sag.
		transform.Translate(new Vector3(Input.acceleration.x/4,0,0));
		
		transform.position= new Vector3(transform.position.x,0.5f,transform.position.z);
		
		mesafe = transform.position.z *1.1f;
		posX = transform.position.x;
		posX = Mathf.Clamp(posX, sol, sag);
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);

		Kenar();

		cam.transform.position = new Vector3(cam.transform.position.x ,
		                                     transform.position.y +2 ,transform.position.z-4);

		
		// Random.Range with int bounds never returns trafik.Length, and the index is used only if
		// this frame spawns.
		sira = Random.Range(0,trafik.Length);
	
		if(Mathf.Abs(Input.acceleration.y) >0.1f)
			{
			
			rotZ=transform.rotation.z -Input.acceleration.x/20;
            rotZ = Mathf.Clamp(rotZ,-0.03f, 0.03f); 
			rt=new Quaternion(transform.rotation.x,transform.rotation.y,rotZ,transform.rotation.w);
			transform.rotation=rt;
				
			}
		else
			{
			transform.rotation=Quaternion.Slerp(transform.rotation,rot ,  Time.deltaTime * 10f);
			}
		
	
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Vector3.forward, out hit, 20))
			if(hit.collider.gameObject.tag=="trigger")
			{
				// For example, at sayac 2 the road lands at z 200 and traffic at z 300, and the
				// name yol0 is looked up for removal.
				sayac++;		
				Vector3 offsetp = new Vector3(0, 0.45f, 100 * sayac);		
				Transform clone = Instantiate(yol,offsetp,Quaternion.identity) as Transform;				
			
			if(sayac>1)
			{
				Instantiate(trafik[sira], offsetp + new Vector3(0,0,100), Quaternion.identity);

			}
			else
			{
			
				Instantiate(trafik[sira], offsetp, Quaternion.identity);
			}

			clone.gameObject.name = "yol" + sayac.ToString ();

			
			
				// Destroying the hit trigger keeps the next frame's ray from counting it again.
				Destroy(hit.collider.gameObject);
				if(sayac>1)
				{
					string name="yol"+(sayac-2).ToString();
					GameObject obj=GameObject.Find(name);
					Destroy(obj.gameObject);
					spawner.olustur = true;
				}
		
		}
		
		}
		
	
	
	void LateUpdate()
	{
		
		// Runs after Update, so this correction comes on top of the decay applied there.
		if(speed > 0.5f)
			{
				speed -= Time.deltaTime/20;
			}
		else if (speed > 0.1f && speed <0.5f)
			{
				speed += Time.deltaTime/40;
			}
	}
	
	
	void OnGUI(){
		
		GUI.skin = mySkin; 
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 
		                            (Screen.width / 1280f, Screen.height / 800f, 1f));
		

		GUILayout.BeginArea(new Rect(1050,80,150,330)); 
		GUILayout.Space(16);
		GUILayout.Label("SPEED");
		GUILayout.Space(25);
		GUI.skin.label.fontSize = 30;
		GUILayout.BeginHorizontal();
		GUILayout.Label(Mathf.RoundToInt(hiz).ToString());
		GUI.skin.label.fontSize = 25;
		GUILayout.Label("KMH");
		GUILayout.EndHorizontal();
		GUILayout.Label("Distance "+Mathf.RoundToInt(mesafe).ToString());
			
		GUILayout.EndArea();
		
		GUI.skin = carpmabutton;
		
		if (guibutton==true) {
			
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280f, 
		                                                                            Screen.height / 800f, 1f));
			GUILayout.BeginArea (new Rect (0, 0, 1280, 800));
			
			GUI.Box(new Rect (0, 0, 1280, 800), "Game Over"); 
			
			GUILayout.BeginArea (new Rect (700, 300, 600, 430));
			GUILayout.Space (70);

			
			GUILayout.Label ("Near Miss :         " + pickup.ask);
			GUILayout.Space (5);
			GUILayout.BeginHorizontal ();
			GUILayout.Label ("Cash Bonus: x  " + carpan);
			GUILayout.Space (25);
			GUILayout.Label (string.Empty);
			GUILayout.EndHorizontal ();
			GUILayout.Label ("Total Cash :     " + ((pickup.ask) * carpan));

			GUILayout.Space (25);
			
			GUILayout.EndArea ();
			
			
			
			if (GUI.Button (new Rect (250f, 600, 350f, 100f), "Main Menu")) {
				
				Application.LoadLevel ("anaMenu1");				
				Time.timeScale = 1;
				

			}
			if (GUI.Button (new Rect (650f, 600, 350f, 100f), "Restart")) {
				Application.LoadLevel (Application.loadedLevel);
				Time.timeScale=1;
				

			}
			
			GUILayout.EndArea ();
			
		}
		
		
		
	}
	
	void Gaz()
	{
		if(hiz<200)
			{
			speed+=Time.deltaTime/12;
			}
	}
	
	void Fren()
	{
		
		if(speed>0)
			{
			// Braking drains deltaTime/4 per call and replays the brake clip on every call while
			// speed is positive.
			speed-=Time.deltaTime/4;
			audio.PlayOneShot(frenle);
			}
	}	
	
	void Kenar()
	{
		if(transform.position.x <-3.3f && speed>0.3f)
			{
				speed-=Time.deltaTime/6;
		
			}
		if(transform.position.x >3.3f&& speed>0.3f)
			{
				speed-=Time.deltaTime/6;
		
			}
	}
	
	
	void OnCollisionEnter(Collision collision) {
		
		if (gameObject.tag == "Player" && !guibutton)
			{

						guibutton=true;
						// Adds near misses × carpan to the stored Cash value and saves at once;
						// the panel's Total Cash line shows the same product.
						dolar.nakit=PlayerPrefs.GetInt("Cash")+(((pickup.ask) * carpan));
				PlayerPrefs.SetInt("Cash", dolar.nakit);
						PlayerPrefs.Save();
						Time.timeScale = 0.0001f;
						Debug.Log("carptin");
						audio.PlayOneShot(carpti);
						
						speed=0;
			}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "Pickup") {
			
			kayanyazi.Play(kayanyazi);
		}
		if (other.gameObject.tag == "Pickup2") {
			
			onluk.Play(onluk);
		}

	
	}
}
