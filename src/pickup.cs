using UnityEngine;

/// <summary>
/// Counts the run's near misses: each "Pickup" trigger the player car drives through.
/// </summary>
public class pickup : MonoBehaviour
{
	public static int ask;

	// Use this for initialization
	void Start () 
	{
		// Statics survive scene loads, so each run starts its count afresh.
		ask = 0;
	}

	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "Pickup")
		{
			ask++;
		}
	}
}
