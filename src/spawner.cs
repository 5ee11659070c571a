using UnityEngine;

/// <summary>
/// Drops its bonus on the next road piece each time a car controller adds one.
/// </summary>
public class spawner : MonoBehaviour
{
	public static bool olustur;
	public Transform odul;

	// Update is called once per frame
	void Update () 
	{
		// A controller sets olustur when it recycles the road; the spawner moves one piece (100
		// units) on and drops its bonus where it now stands.
		if (olustur)
		{
			olustur = false;
			transform.Translate(new Vector3(0, 0, 100));
			Instantiate(odul, transform.position, Quaternion.identity);
		}
	}
}
