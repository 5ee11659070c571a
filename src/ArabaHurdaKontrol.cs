/*
 * Drives the player car along an endless road: Update eases speed, moves and tilts the car from
 * the accelerometer, keeps it between sol and sag and trails the camera. A forward raycast that
 * hits an object tagged trigger spawns the next road piece and a random traffic prefab ahead, then
 * deletes the piece two steps back. The first collision banks the run's cash in PlayerPrefs, shows
 * the result panel from OnGUI and starts gom, which loads the game-over scene.
 */
using UnityEngine;
using System.Collections;

public class ArabaHurdaKontrol : MonoBehaviour
{	
	public ParticleSystem kayanyazi;
	public ParticleSystem onluk;
	public Transform yol;
	public Transform cam;
	public int arkacam = 4;
	public int ustcam = 2;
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
	/// <summary>
	/// ts scales speed into hiz, and any hiz above ms is replaced by mns. spd divides speed every
	/// frame, and mfs turns z into the distance readout.
	/// </summary>
	public int ts;
	public int ms;
	public int mns;
	public float spd;
	public float mfs;
	public float WaitForSeconds;
	
	public float speed = 0.01f;
		
	 void Start ()
	{
		rot = transform.rotation;	
		Time.timeScale =1.0f;
	}
	
	void Update ()
	{


		// When spd is above 1, the per-frame division offsets the pull toward 0.5. Example: speed
		// 0.01, deltaTime 0.02 and spd 1.0035 give 0.010392 / 1.0035 ≈ 0.01036.
		speed = Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/spd;
			hiz = speed * ts;
		if(hiz > ms){
		hiz = mns;
		}
		
		// Neither move is scaled by deltaTime, so distance per second follows the frame rate.
		transform.Translate(Vector3.forward * (speed/2) *1.5f);
 		transform.Translate (new Vector3(Input.acceleration.x/9,0,0));
		
		transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
		mesafe =transform.position.z*mfs;
		posX = transform.position.x;
		posX = Mathf.Clamp(posX,sol,sag);
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
		Kenar();
		cam.transform.position = new Vector3(cam.transform.position.x,transform.position.y + ustcam,transform.position.z - arkacam);
		// This index is rolled every frame but only read on a trigger hit, so trafik needs at
		// least one element by then.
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
		// Example: on the third hit sayac is 3, so yol3 goes to z 300, traffic goes to z 400 and
		// yol1 is deleted. Destroying the hit trigger stops the next frame's ray from firing on it
		// again. At sayac 2 an object named yol0 must exist.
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
		Destroy(yolsil.gameObject);	
		spawner.olustur = true;
		}
		}
		
	}
	
	void LateUpdate()
	{
	
	// A speed of exactly 0.5, or of 0.1 and below, is left alone, so the slow start depends on the
	// Lerp in Update.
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
			
			GUI.Box(new Rect(0,0,1280,800),string.Empty);
		GUILayout.BeginArea(new Rect(600,150,600,430));
		GUILayout.Space(90);
		GUILayout.Label("Near Miss :         " + pickup.ask);
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			GUILayout.Label("Cash Bonus: x  " + carpan);
			GUILayout.Space(65);
			GUILayout.Label("");
			GUILayout.EndHorizontal();
			GUILayout.Label("Total Cash :     " + pickup.ask * carpan);
			GUILayout.Space(45);
			
			GUILayout.EndArea();
			// Time.timeScale keeps its value across scene loads, so the crash's near-zero scale
			// must be undone here.
			if(GUI.Button(new Rect(0,0,350,100),string.Empty)){
	Application.LoadLevel(string.Empty);	
		Time.timeScale =1.0f;  // normal game time
		
		}
			
			if(GUI.Button(new Rect(200,600,450,100),string.Empty)){
			Application.LoadLevel(string.Empty);
		Time.timeScale =1.0f;  // normal game time
		
			} 
			if(GUI.Button(new Rect(650,600,350,100),string.Empty)){
		Application.LoadLevel(string.Empty);	
		Time.timeScale =1.0f;  // normal game time	
		
			} 
			GUILayout.EndArea();
			

	
		
		
		}
	
		
	
	
	}
	
	
	void Gaz()
	{
		if(hiz <200)
		{
		speed += Time.deltaTime / 12;
		
	}
	
		
	}
	
	void Fren()
	{
		// The test comes before the subtraction, so speed can dip below zero: 0.001 − 0.02/10 =
		// −0.001.
		if(speed > 0)
		{
	speed -= Time.deltaTime /10;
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
		// guibutton lets this run only once per scene, so cash is banked once, and GetInt gives 0
		// for a missing key. Example: stored 500, pickup.ask 4 and carpan 10 give 540.
		if(gameObject.tag == "Player" && !guibutton){
			
			guibutton = true;
			dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
			
		PlayerPrefs.SetInt("Cash",dolar.nakit);
		PlayerPrefs.Save();
		
		// The near-zero time scale almost freezes play, but gom, started below, sets it back to 1
		// at once for its two-second wait before the scene changes.
		Time.timeScale =0.0001f;
			
						
		Debug.Log("carptin");
		audio.PlayOneShot(carpti);	
		speed=0;
		StartCoroutine(gom());
		
	}
		
		
	}
	
	IEnumerator gom()
	{
		
Time.timeScale = 1.0f; 
	
	yield return new WaitForSeconds(2);
	
	Application.LoadLevel("gameovermenu");
	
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
