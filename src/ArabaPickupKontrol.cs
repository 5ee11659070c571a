/*
 * Controls the player car on an endless road. Each frame, speed is eased, shown as a value capped
 * at 110 and used to move the car forward, while the accelerometer steers and tilts it inside sol
 * and sag and the camera follows. A forward raycast onto an object tagged trigger adds the next
 * road piece and a random traffic prefab, then removes the piece two steps back. On the first
 * collision, cash is saved to PlayerPrefs, time almost stops and OnGUI shows a result panel whose
 * buttons reload a scene.
 */
using UnityEngine;

public class ArabaPickupKontrol : MonoBehaviour
{	
	public ParticleSystem kayanyazi;
	public ParticleSystem onluk;
	
	public Transform yol;
	public Transform cam;
	
	
	int sayac;	
	public static float hiz;
	Quaternion rot;
	Quaternion rt;
	float rotZ;
	public float sag;
	public float sol;
	public GUISkin mySkin;
	public GUISkin carpmabutton;
	float posX;
	public Transform[] trafik;
	int sira;
	float mesafe;
	public AudioClip carpti;
	public AudioClip frenle;
	bool guibutton = false;
	public static int dista;
	public int carpan;
	
public float speed = 0.01f;
		
	void Start ()
	{
		rot = transform.rotation;	
		Time.timeScale =1.0f;
	}
	
	void Update ()
	{


		// Example: speed 0.01 at deltaTime 0.02 becomes 0.010392 / 1.0035 ≈ 0.01036. The division
		// applies per frame, not per second.
		speed = Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/1.0035f;
			hiz = speed * 220;
		// The readout tops out at 110; 0.51 × 220 = 112.2 shows as 109.
		if(hiz > 110){
		hiz =109;
		}
		
		transform.Translate(Vector3.forward * (speed/2) *1.5f);
 		transform.Translate (new Vector3(Input.acceleration.x/9,0,0));
		
		transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
		mesafe =transform.position.z*1.10f;
		posX = transform.position.x;
		posX = Mathf.Clamp(posX,sol,sag);
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
		
		
			
		Kenar();
		
		cam.transform.position = new Vector3(cam.transform.position.x,transform.position.y + 2,transform.position.z - 4);
		// Only the value rolled on a trigger frame is used, so trafik must not be empty then.
		sira = Random.Range(0, trafik.Length);
		if(Mathf.Abs(Input.acceleration.y) > 0.1f){
			 rotZ = transform.rotation.z - Input.acceleration.x/20;
			 rotZ = Mathf.Clamp(rotZ, -0.03f, 0.03f);
			 rt = new Quaternion(transform.rotation.x, transform.rotation.y, rotZ, transform.rotation.w);
			transform.rotation = rt;
		} else {
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 10);
			}
		
        RaycastHit hit;
		float distance = 20;
		if(Physics.Raycast(transform.position, Vector3.forward, out hit,distance) &&hit.collider.gameObject.tag == "trigger"){
		sayac +=1;
		Vector3 yeryon = new Vector3(0,0.45f,100*sayac);
			Transform instyol = Instantiate(yol, yeryon, Quaternion.identity) as Transform;
		if(sayac > 1){
		Instantiate(trafik[sira],yeryon + new Vector3(0,0,100),Quaternion.identity);
		} else {
		Instantiate(trafik[sira],yeryon,Quaternion.identity);
			}
	
		instyol.gameObject.name ="yol" + sayac.ToString();
		
		Destroy(hit.collider.gameObject);
			if(sayac > 1){
		string objadi = "yol" + (sayac-2).ToString();
		GameObject yolsil = GameObject.Find(objadi);
		// Keeps the newest two numbered pieces; on the third hit, yol1 is removed and yol2 and
		// yol3 remain.
		Destroy(yolsil.gameObject);	
		spawner.olustur = true;
		}
		}
		
	}
	
	void LateUpdate()
	{
	
	// A speed of exactly 0.5, or of 0.1 and below, is not changed here.
	if(speed > 0.5f)
		{
	speed -= Time.deltaTime /20;
		} else if(speed > 0.1f && speed < 0.5f)
		{
	speed += Time.deltaTime / 40;	
			}
	}
	
void OnGUI()
	{
	GUI.skin = mySkin;
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/800.0f,1));	
    GUILayout.BeginArea(new Rect(1050,80,150,330));
	GUILayout.Space (16);
GUILayout.Label("SPEED");
		GUILayout.Space (25);
		GUI.skin.label.fontSize = 30;
		GUILayout.BeginHorizontal();
		GUILayout.Label("" + Mathf.RoundToInt(hiz));
		GUI.skin.label.fontSize = 25;
		GUILayout.Label("KMH");
		GUILayout.EndHorizontal();
		
		          
			
			GUILayout.Label("Distance "+ Mathf.RoundToInt(mesafe));
		
			
		
		GUILayout.EndArea();
	GUI.skin = carpmabutton;
	if(guibutton == true){
		
		
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/800.0f,1));	
    GUILayout.BeginArea(new Rect(0,0, 1280,800));	
			
			GUI.Box(new Rect(0,0,1280,800),"Game Over");
		GUILayout.BeginArea(new Rect(700,300,600,430));
		GUILayout.Space(70);
			GUILayout.Label("Near Miss :         " + pickup.ask);
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			GUILayout.Label("Cash Bonus: x " + carpan);
			GUILayout.Space(25);
			GUILayout.Label("");
			GUILayout.EndHorizontal();
			GUILayout.Label("Total Cash :     " + pickup.ask * carpan);
			GUILayout.Space(25);
			GUILayout.EndArea();
			if(GUI.Button(new Rect(250,600,350,100),"Main Menu")){
			Application.LoadLevel("anaMenu1");
		// This reset is needed because the crash set a near-zero scale, which persists across
		// scene loads.
		Time.timeScale =1.0f;  // normal game time	
		
			} 
			if(GUI.Button(new Rect(650,600,350,100),"Restart")){
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale =1.0f;  // normal game time			
	
			} 
			GUILayout.EndArea();
			
	}
	
	
	}
	
	
	void Gaz()
	{
		// hiz cannot pass 110, so this test always passes.
		if(hiz <150)
		{
		speed += Time.deltaTime / 12;
		
	}
	
		
	}
	
	void Fren()
	{
		if(speed > 0)
		{
	// Testing before subtracting lets speed fall slightly below zero.
	speed -= Time.deltaTime /9;
	audio.PlayOneShot(frenle);		
		}
	
	}
	
	void Kenar()
		
	{
		if(transform.position.x < -3.3f && speed >0.3f)
	{
	
	speed -= Time.deltaTime / 6;
	}
	
	if(transform.position.x > 3.3f && speed >0.3f)
	{
	speed -= Time.deltaTime / 6;
			
	}
	
	}
	void OnCollisionEnter (Collision collision) {
		if(gameObject.tag == "Player" && !guibutton){
			
			guibutton = true;
			// Runs once thanks to guibutton. For example, stored Cash 500, pickup.ask 4 and carpan
			// 10 save 540.
			dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
			
		PlayerPrefs.SetInt("Cash",dolar.nakit);
		PlayerPrefs.Save();
		
		Time.timeScale =0.0001f;
			
						
		Debug.Log("carptin");
		audio.PlayOneShot(carpti);	
		speed=0;
		
	}
		
		
	}
	
	
	
void  OnTriggerEnter  ( Collider other ){
	 
	if(other.gameObject.tag == "Pickup"){
		
		// Play takes a bool here. Unity's Object-to-bool conversion makes it true while the system
		// exists, so child systems play too.
		kayanyazi.Play(kayanyazi);
	}
	if(other.gameObject.tag == "Pickup2"){
		
		onluk.Play(onluk);
	}
}
	
	
	
}
