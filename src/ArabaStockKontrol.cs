/*
 * Runs an endless-runner car whose speed Update, LateUpdate and Kenar all adjust every frame.
 * Update moves it forward, steers it from device tilt, keeps the camera behind it and, when a
 * forward raycast meets a "trigger" object, spawns the next road piece and traffic and deletes an
 * old piece. The static hiz holds the speed that OnGUI shows. The first collision stores the cash
 * bonus, nearly stops time and makes OnGUI show the Game Over panel.
 */
using UnityEngine;

public class ArabaStockKontrol : MonoBehaviour
{
    public ParticleSystem kayanyazi,onluk;
	public Transform yol;
	public Transform cam;

	public float speed = 0.01f;
	private int sayac;
	public static float hiz;

	private Quaternion rot;
	private Quaternion rt;
	private float rotZ;
	public float sag,sol;

	public GUISkin mySkin;
	public GUISkin carpmabutton;
	private float posX;

	public Transform[] trafik;
	private int sira;
	private float mesafe;

	public AudioClip carpti;
	public AudioClip frenle;

	private bool guibutton;
	public static int dista;
	public int carpan;


	void Start ()
	{
		rot = transform.rotation;
		Time.timeScale = 1;
	}
		
	void Update () 
	{
		// Speed is pulled toward 0.5 and then divided; at speed 0.5 this gives 0.5/1.004 ≈ 0.498.
		speed = Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/1.004f;

		// Shown speed is speed×320: 0.498 gives about 159.4, which is above 159 and so is held at
		// 158.
		hiz = speed * 320;
		if ( hiz > 159 )
		{
			hiz = 158;
		}

		// The per-frame forward step is speed/1.3×1.5, about 1.15×speed, not scaled by deltaTime.
		transform.Translate(Vector3.forward * (speed/1.3f)* 1.5f);
		// Tilt x divided by 7 moves the car sideways; the height is then pinned and x is clamped
		// between sol and sag.
		transform.Translate(new Vector3 (Input.acceleration.x/7,0,0));
		transform.position = new Vector3 (transform.position.x,0.5f,transform.position.z);

		mesafe = transform.position.z*1.1f;
		posX = transform.position.x;

		posX = Mathf.Clamp (posX,sol,sag);
		transform.position = new Vector3 (posX,transform.position.y,transform.position.z);

		Kenar(); 

		// The camera follows 2 units above and 4 units behind, keeping its own x.
		cam.transform.position = new Vector3 (cam.transform.position.x,transform.position.y+2,transform.position.z-4);

		// The upper bound is excluded, so indices run 0 to Length-1.
		sira = Random.Range(0,trafik.Length);

		// Tilt y past 0.1 sets the quaternion z from tilt x, clamped to ±0.03; otherwise the
		// rotation eases back to the start rotation.
		if(Mathf.Abs(Input.acceleration.y)>0.1f)
		{
			rotZ = transform.rotation.z - Input.acceleration.x /20;
			rotZ = Mathf.Clamp (rotZ,-0.03f,0.03f);
			rt = new Quaternion (transform.rotation.x,transform.rotation.y,rotZ,transform.rotation.w);
			transform.rotation = rt;
		}

		else
		{
			transform.rotation = Quaternion.Slerp(transform.rotation,rot,Time.deltaTime*10f);
		}

		RaycastHit hit;

		// The nth trigger places "yol"+n at z = 100n; traffic goes at that z the first time and
		// 100 further on later.
		if(Physics.Raycast(transform.position,Vector3.forward,out hit,20))
		{
			if (hit.collider.gameObject.tag == "trigger")
			{
				sayac = sayac + 1;
				Vector3 yerDegis = new Vector3 (0f,0.45f,100 * sayac);

				Transform instance = Instantiate(yol,yerDegis,Quaternion.identity) as Transform;

				if(sayac > 1)
				{
					Instantiate(trafik[sira],yerDegis + new Vector3 (0,0,100),Quaternion.identity);
				}
				else
				{
					Instantiate(trafik[sira],yerDegis,Quaternion.identity);
				}
				
				instance.gameObject.name = "yol"+sayac;
				Destroy (hit.collider.gameObject);
				// From the second trigger on, the piece two behind is found by name and destroyed
				// (at sayac 3, "yol1"), and spawner.olustur is set.
				if (sayac > 1)
				{
					string str = "yol" + (sayac-2);
					GameObject yoldegis;
					yoldegis = GameObject.Find(str);
					Destroy(yoldegis.gameObject);
					spawner.olustur = true;
				}
			}
		}
	}

	void LateUpdate () 
	{
		// Above 0.5, speed decays by deltaTime/20; between 0.1 and 0.5 it grows by deltaTime/40;
		// other values stay.
		if( speed > 0.5f )
		{
			speed = speed - Time.deltaTime/20;
		}
		else if(speed >0.1f && speed<0.5f)
		{
			speed = speed + Time.deltaTime/40;
		}
	}

	void OnGUI()
	{		
		GUI.skin = mySkin;
		// The layout is drawn on a 1280×800 virtual screen scaled to the device.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width / 1280f,Screen.height/800f,1));
		GUILayout.BeginArea(new Rect (1050f,80f,150f,330f));
		GUILayout.Space(16);
		GUILayout.Label ("SPEED");
		GUILayout.Space(25);

		// Font sizes set here stay in the skin for later labels and frames.
		GUI.skin.label.fontSize = 30;

		GUILayout.BeginHorizontal();
		GUILayout.Label (Mathf.RoundToInt(hiz).ToString());
		GUI.skin.label.fontSize = 25;
		GUILayout.Label ("KMH"); 
		GUILayout.EndHorizontal();
		GUILayout.Label ("Distance "+Mathf.RoundToInt(mesafe).ToString());

		GUILayout.EndArea();

		GUI.skin = carpmabutton;
		// After the first collision, the panel shows near misses, carpan and their product.
		if (guibutton)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width / 1280f,Screen.height/800f,1));
			GUILayout.BeginArea(new Rect(0,0,1280,800));
			GUI.Box(new Rect(0,0,1280,800),"Game Over");
			GUILayout.BeginArea(new Rect(700,300,600,430));
			GUILayout.Space(70);
			GUILayout.Label("Near Miss :         "+pickup.ask);
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			GUILayout.Label("Cash Bonus: x  "+ carpan);
			GUILayout.Space(25);
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.Label("Total Cash :     "+pickup.ask*carpan);
			GUILayout.Space(25);
			GUILayout.EndArea();
			
			if(GUI.Button(new Rect(250,600,350,100 ), "Main Menu"))
			{
				Application.LoadLevel("anaMenu1");
				Time.timeScale = 1;
			}
			if(GUI.Button(new Rect(650, 600, 350 ,100), "Restart"))
			{
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
			}
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Gaz adds deltaTime/12 to speed while hiz is below 200.
	/// </summary>
	void Gaz ()
	{
		if(hiz < 200)
		{
			speed = speed+ Time.deltaTime/12;
		}
	}
	/// <summary>
	/// Fren takes deltaTime/5 off a positive speed and plays the brake clip.
	/// </summary>
	void Fren()  
	{
		if(speed > 0)
		{
			speed = speed- Time.deltaTime/5;
			audio.PlayOneShot(frenle);
		}
	}

	/// <summary>
	/// Past ±3.3 units, a speed above 0.3 loses deltaTime/6 per frame.
	/// </summary>
	void Kenar()
	{
		if(transform.position.x < -3.3f && speed>0.3f)
		{
			speed =speed-Time.deltaTime/6;
		}
		if(transform.position.x > 3.3f && speed>0.3f)
		{
			speed =speed-Time.deltaTime/6;
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		// Only the car's own tag is checked. The first contact ends the run and adds the bonus to
		// the saved Cash once.
		if(gameObject.tag == "Player" && !guibutton)
		{
			guibutton = true;
			// For example, a saved Cash of 500 with pickup.ask 4 and carpan 3 becomes 512.
			dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
			PlayerPrefs.SetInt("Cash",dolar.nakit);
			PlayerPrefs.Save();
			// Time almost stops, yet OnGUI still draws the panel.
			Time.timeScale = 0.0001f;
			Debug.Log("carptin");
			audio.PlayOneShot(carpti);
			speed = 0f; 
		}
		
		
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Pickup")
		{
			// Passing the system converts to true when it exists, so its children play as well.
			kayanyazi.Play(kayanyazi);
		}
		if(other.gameObject.tag == "Pickup2")
		{
			onluk.Play(onluk);
		}
	}
}
