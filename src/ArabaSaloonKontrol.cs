/*
 * Runs the saloon car in the endless road run. Update decays the speed, moves the car forward and
 * by tilt, clamps it between sol and sag, follows it with the camera and rolls the body. Road
 * pieces and traffic are placed each time the forward raycast meets a trigger, and the piece two
 * counts behind is removed. LateUpdate nudges speed toward the 0.1–0.5 band. A collision stores
 * the run's cash once, nearly freezes time and switches OnGUI to the game-over panel.
 */
using UnityEngine;

public class ArabaSaloonKontrol : MonoBehaviour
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
	bool guibutton;

	public static int dista;

	
	void Start () {
		
		rot=transform.rotation;
		Time.timeScale = 1; 
 
	
	}
	
	
	void Update () 
	{
		// Uses the mildest 1.003 divisor: speed 0.2 at deltaTime 0.02 becomes 0.20024 / 1.003 ≈
		// 0.1996.
		speed=Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/1.003f;	
		hiz = speed * 230;
		// The readout is speed × 230, and only values above 115 become 114: 0.5 reads 115, while
		// 0.6 (138) reads 114.
		if(hiz>115)
		{
			hiz=114;
			
		}
		transform.Translate(Vector3.forward*(speed/1.9f)*1.5f);
		// Sideways tilt is divided by 9, the smallest step of the three car types.
		transform.Translate(new Vector3(Input.acceleration.x/9,0,0));
		
		transform.position= new Vector3(transform.position.x,0.5f,transform.position.z);
		
		mesafe = transform.position.z *1.1f;
		posX = transform.position.x;
		posX = Mathf.Clamp(posX, sol, sag);
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);

		Kenar();

		// The camera keeps its own x and sits 2 units above and 4 behind the car.
		cam.transform.position = new Vector3(cam.transform.position.x ,
		                                     transform.position.y +2 ,transform.position.z-4);

		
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
				sayac++;		
				// The trigger count sets the piece position, so the fourth hit places yol4 at z
				// 400 and traffic at z 500, and removes yol2.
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
		
		if(speed > 0.5f)
			{
				// Above 0.5 speed drops by deltaTime/20; strictly between 0.1 and 0.5 it rises by
				// deltaTime/40.
				speed -= Time.deltaTime/20;
			}
		else if (speed > 0.1f && speed <0.5f)
			{
				speed += Time.deltaTime/40;
			}
	}
	
	
	void OnGUI(){
		
		GUI.skin = mySkin; 
		
		// Maps the 1280×800 design layout onto the real screen size.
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
			GUILayout.Label ("Cash Bonus: x " + carpan);
			GUILayout.Space (25);
			GUILayout.Label (string.Empty);
			GUILayout.EndHorizontal ();
			GUILayout.Label ("Total Cash :     " + ((pickup.ask) * carpan));

			GUILayout.Space (25);
			
			GUILayout.EndArea ();
			
			
			
			if (GUI.Button (new Rect (250f, 600, 350f, 100f), "Main Menu")) {
				
				Application.LoadLevel ("anaMenu1");				
				// Restores normal time, which the collision left at 0.0001.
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
		if(hiz<150)
			{
			speed+=Time.deltaTime/12;
			}
	}
	
	void Fren()
	{
		
		if(speed>0)
			{
			// Braking removes deltaTime/8 per call and plays the brake clip each call while speed
			// is positive.
			speed-=Time.deltaTime/8;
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
		
		// The guibutton check keeps later collisions from paying cash again.
		if (gameObject.tag == "Player" && !guibutton)
			{

						guibutton=true;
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
