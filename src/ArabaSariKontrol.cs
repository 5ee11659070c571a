/*
 * Drives an endless-runner car. Each Update moves it forward at a shared speed, steers it sideways
 * from device tilt, keeps the camera behind it and, when a forward raycast meets a
 * "trigger"-tagged object, lays the next road piece with traffic and removes an old one. Update,
 * LateUpdate and Kenar all write speed every frame, and the static hiz carries the shown speed.
 * The first collision sets guibutton, saves the cash bonus and nearly freezes time, and OnGUI then
 * draws the Game Over panel.
 */
using UnityEngine;

public class ArabaSariKontrol : MonoBehaviour
{
    public ParticleSystem kayanyazi,onluk;
	public Transform yol;
	public Transform cam;

	public float speed = 0.01f;
	private int sayac;
	public static float hiz;

    private Quaternion rot;
    private Quaternion rt;
    public float sag,sol;
    private float rotZ;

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
		// Lerp pulls speed toward 0.5 by a frame-time fraction, then the division shrinks it; at
		// speed 0.5 the result is 0.5/1.0035 ≈ 0.4983.
		speed = Mathf.Lerp(speed,0.5f,Time.deltaTime/25)/1.0035f;

		// The shown speed is speed×360, so 0.4983 gives about 179.4; any value above 180 is held
		// at 179.
		hiz = speed * 360;
		if ( hiz > 180 )
		{
			hiz = 179;
		}

        // The forward step is per frame and not scaled by deltaTime: speed/1.2×1.5, which is
        // 1.25×speed units.
        transform.Translate(Vector3.forward * (speed/1.2f)* 1.5f);
        // The sideways step is tilt x divided by 5 per frame; the height is then pinned to 0.5 and
        // x is clamped to the range sol to sag.
        transform.Translate(new Vector3 (Input.acceleration.x/5,0,0));
        transform.position = new Vector3 (transform.position.x,0.5f,transform.position.z);

        mesafe = transform.position.z*1.1f;
		posX = transform.position.x;

        posX = Mathf.Clamp (posX,sol,sag);
        transform.position = new Vector3 (posX,transform.position.y,transform.position.z);

        Kenar(); 

        // The camera keeps its own x and sits 2 units above and 4 units behind the car.
        cam.transform.position = new Vector3 (cam.transform.position.x,transform.position.y+2,transform.position.z-4);

		// The integer upper bound is exclusive, so indices 0 to Length-1 are drawn.
		sira = Random.Range(0,trafik.Length);

        // While tilt y is past 0.1, the z component of the rotation quaternion is written straight
        // from tilt x and clamped to ±0.03; otherwise the car eases back to the rotation taken in
        // Start.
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

		// Road pieces are 100 units apart: the nth trigger spawns "yol"+n at z = 100n, and traffic
		// from the index picked above goes at that z the first time and 100 further on after that.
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
				// From the second trigger on, the piece two behind is removed by name (at sayac 3,
				// "yol1"), and the static spawner.olustur flag is set.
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
		// Above 0.5, speed decays by deltaTime/20; between 0.1 and 0.5 it rises by deltaTime/40;
		// exactly 0.5, or 0.1 and below, is left as is.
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
        // The layout uses a 1280×800 virtual screen scaled to the real one.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width / 1280f,Screen.height/800f,1));
		GUILayout.BeginArea(new Rect (1050f,80f,150f,330f));
        GUILayout.Space(16);
        GUILayout.Label ("SPEED");
		GUILayout.Space(25);

		// fontSize is written into the active skin, so it carries over to later labels and later
		// frames.
		GUI.skin.label.fontSize = 30;

        GUILayout.BeginHorizontal();
        GUILayout.Label (Mathf.RoundToInt(hiz).ToString());
		GUI.skin.label.fontSize = 25;
		GUILayout.Label ("KMH"); 
        GUILayout.EndHorizontal();
        GUILayout.Label ("Distance "+Mathf.RoundToInt(mesafe).ToString());

        GUILayout.EndArea();

		GUI.skin = carpmabutton;
		// The panel shows only after the first collision; total cash is near misses times carpan.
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
	/// Gaz raises speed by deltaTime/12 while hiz is under 200.
	/// </summary>
	void Gaz ()
	{
		if(hiz < 200)
		{
			speed = speed+ Time.deltaTime/12;
		}
	}
	/// <summary>
	/// Fren lowers speed by deltaTime/4 and plays the brake clip.
	/// </summary>
	void Fren()  
	{
		if(speed > 0)
		{
			speed = speed- Time.deltaTime/4;
            audio.PlayOneShot(frenle);
		}
	}

	/// <summary>
	/// Beyond 3.3 units either side of the centre, a speed above 0.3 drops by deltaTime/6 each
	/// frame.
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
        // This tests the car's own tag, so contact with any collider ends the run. The bonus is
        // added to the saved Cash once, at the first contact.
        if(gameObject.tag == "Player" && !guibutton)
        {
            guibutton = true;
            // For example, a stored Cash of 500 with pickup.ask 4 and carpan 3 saves 512.
            dolar.nakit = PlayerPrefs.GetInt("Cash") + pickup.ask * carpan;
            PlayerPrefs.SetInt("Cash",dolar.nakit);
            PlayerPrefs.Save();
            // Time nearly stops while OnGUI keeps drawing the panel.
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
            // The system passed as the argument converts to true when it exists, so child systems
            // play too.
            kayanyazi.Play(kayanyazi);
       }
       if(other.gameObject.tag == "Pickup2")
       {
            onluk.Play(onluk);
       }
    }
}
