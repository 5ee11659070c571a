/*
 * Drives the player car down an endless road. Each frame Update eases forward speed, moves the car
 * forward and sideways from device tilt, keeps it inside the sol to sag range and places the
 * camera behind it. A forward raycast that hits a "trigger"-tagged object spawns the next road
 * piece and a random traffic prefab, and removes an older road piece. LateUpdate and Kenar adjust
 * speed further. The first collision sets guibutton, banks cash into PlayerPrefs and nearly stops
 * time, and OnGUI then draws the game over panel.
 */
using UnityEngine;

public class rabaLimoKontrol : MonoBehaviour {

    public ParticleSystem kayanyazi;
    public ParticleSystem onluk;
    public Transform yol;
    public Transform cam;
    /// <summary>
    /// Counts triggers hit; road pieces are placed at z = 100 * sayac and named from it.
    /// </summary>
    private int sayac = 0;
    public float speed = 0.01f;
    public static float hiz;
    /// <summary>
    /// Starting rotation, which the car eases back to when the tilt is small.
    /// </summary>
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
    private float mesafe;
    public AudioClip carpti;
    public AudioClip frenle;
    private bool guibutton;
    public static int dista;

    public int carpan;

	// Use this for initialization
	void Start () 
	{
        rot = transform.rotation;
        // Each scene load starts at normal time, since a crash drops timeScale to 0.0001.
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // With speed 0.01 and deltaTime 0.02, the Lerp gives 0.010392, and dividing by 1.00375
        // gives about 0.010353.
        speed = Mathf.Lerp(speed, 0.5f, Time.deltaTime / 25) / 1.00375f;
        hiz = speed * 180;

        // Only the displayed value is capped: speed 0.5 gives 90, which is shown as 88.
        if (hiz > 89)
        {
            hiz = 88;
        }

        // Moves 0.75 * speed units per frame, not scaled by deltaTime.
        transform.Translate(Vector3.forward * (speed / 2) * 1.5f);

        transform.Translate(new Vector3(Input.acceleration.x / 10, 0, 0));
        transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);

        mesafe = transform.position.z * 1.1f;

		posX = transform.position.x;

        posX = Mathf.Clamp (posX, sol, sag);
		transform.position = new Vector3(posX,transform.position.y,transform.position.z);
        Kenar();

        cam.transform.position = new Vector3(cam.transform.position.x, transform.position.y + 2, transform.position.z - 6f);

        // Range excludes its upper bound, so every entry of trafik can be picked.
        sira = Random.Range(0, trafik.Length);

        // If the device's y tilt exceeds 0.1, x tilt changes the quaternion's z component, clamped
        // to ±0.03, for a slight lean; otherwise the car slerps back to rot.
        if (Mathf.Abs(Input.acceleration.y) > 0.1f)
        {

            rotZ = transform.rotation.z - Input.acceleration.x / 20;
            rotZ = Mathf.Clamp(rotZ, -0.03f, 0.03f);
            rt = new Quaternion(transform.rotation.x, transform.rotation.y, rotZ, transform.rotation.w);
            transform.rotation = rt;
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 10);
        }

        RaycastHit hit;

        if (Physics.Raycast(transform.position, Vector3.forward, out hit, 20) && hit.collider.gameObject.tag == "trigger")
        {
            sayac++;
            // With sayac 3 the road goes to z 300 and the traffic to z 400; on the first trigger
            // both go to z 100.
            Vector3 spawn = new Vector3(0, 0.45f, 100 * sayac);            
            Transform clone = Instantiate(yol, spawn, Quaternion.identity) as Transform;

            if (sayac > 1)
            {

                Instantiate(trafik[sira], spawn + new Vector3(0, 0, 100f), Quaternion.identity);
            }

            else
            {
                Instantiate(trafik[sira], spawn, Quaternion.identity);
            }

            clone.gameObject.name = "yol" + sayac.ToString();

            Destroy(hit.collider.gameObject);

            // Deletes the piece named two counts back, so sayac 3 removes yol1, and the second
            // trigger looks for yol0.
            if (sayac > 1)
            {
                string objadi = "yol" + (sayac - 2).ToString();
                GameObject yolsil = GameObject.Find(objadi);
                Destroy(yolsil.gameObject);
                spawner.olustur = true;

            }
        }
	}



/// <summary>
/// Above 0.5 speed drops by deltaTime/20, and between 0.1 and 0.5 it rises by deltaTime/40. At
/// exactly 0.5, or at 0.1 or below, it stays unchanged.
/// </summary>
void LateUpdate()
{
    if (speed > 0.5f)
    {
        speed -= Time.deltaTime / 20;
    }
    else
        if (speed > 0.1f && speed < 0.5f)
        {
            speed += Time.deltaTime / 40;
        }
}



    void OnGUI()
    {
        GUI.skin = mySkin;
        // Scales the layout from a 1280x800 reference to the real screen size.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 800.0f, 1.0f));
        GUILayout.BeginArea(new Rect(1050, 80, 150, 330));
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

        if (guibutton == true)
        {

            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 800.0f, 1.0f));
            GUILayout.BeginArea(new Rect(0, 0, 1280, 800));

            GUI.Box(new Rect(0, 0, 1280, 800), "Game Over");

            GUILayout.BeginArea(new Rect(700, 300, 600, 430));
            GUILayout.Space(70);
            GUILayout.Label("Near Miss :         " + pickup.ask);
            GUILayout.Space(5);



            GUILayout.BeginHorizontal();
            GUILayout.Label("Cash Bonus: x  " + carpan);
            GUILayout.Space(25);
            GUILayout.Label(string.Empty);
            GUILayout.EndHorizontal();

            // Total cash is the near-miss count times carpan.
            GUILayout.Label("Total Cash :     " + pickup.ask*carpan);

            GUILayout.Space(25);


            GUILayout.EndArea();

            if (GUI.Button(new Rect(250, 600, 350, 100), "Main Menu"))
            {
                
                Application.LoadLevel("anaMenu1");
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(650, 600, 350, 100), "Restart"))
            {
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;
            }
            GUILayout.EndArea();
        }

    }


	void Gaz()
	{

        if (hiz < 150)
        {
            speed += Time.deltaTime / 12;
        }
	}

	 void Fren()
	{
        if (speed > 0f)
        {
            // Plays the brake clip on every call while speed is positive.
            speed -= Time.deltaTime / 7; audio.PlayOneShot(frenle);
        }
    }

	void Kenar()
	{

	// Past x = ±3.3 and faster than 0.3, the car loses deltaTime/6 of speed each frame.
	if (transform.position.x < -3.3f && speed > 0.3f) {
			speed -= Time.deltaTime/6;
		}
		if (transform.position.x > 3.3f && speed > 0.3f)
        {
			speed -= Time.deltaTime/6;
		}
	}


    void OnCollisionEnter(Collision collision)
    {

        // guibutton makes the crash run only once, even when later collisions arrive.
        if (gameObject.tag == "Player" && !guibutton)
        {

            guibutton = true;



            // Adds this run's cash to the stored total before saving.
            dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
                
            PlayerPrefs.SetInt("Cash", dolar.nakit);
            PlayerPrefs.Save();

            // Nearly stops the game, but OnGUI keeps drawing, so the buttons still respond.
            Time.timeScale = 0.0001f;



            Debug.Log("carptin");
            //carpinca oyun yavaşlayacak, sesli bir carpma sesi olacak ve oyna gameover yazacak ve buradan da menu voya restart gidecek.

            audio.PlayOneShot(carpti);

            speed = 0;
        }

    }


    /// <summary>
    /// Plays a particle effect for each pickup tag.
    /// </summary>
    void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "Pickup") {
			kayanyazi.Play (kayanyazi);
		}

		if (other.gameObject.tag == "Pickup2") {
			
			onluk.Play (onluk);
		}

	}

}
