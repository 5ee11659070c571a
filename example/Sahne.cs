using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes that the Unity editor would hold, in build order, from the game's own classes.
/// </summary>
public static class Sahne
{
	/// <summary>
	/// The twelve car controllers, by class name.
	/// </summary>
	public static readonly string[] arabalar =
	{
		"ArabaBeyazKontrol", "ArabaCoupeKontrol", "ArabaDondurmaKontrol", "ArabaHurdaKontrol",
		"ArabaJeepKontrol", "ArabaPickupKontrol", "ArabaPolisKontrol", "ArabaRallyKontrol",
		"ArabaSaloonKontrol", "ArabaSariKontrol", "ArabaStockKontrol", "rabaLimoKontrol",
	};

	/// <summary>
	/// Registers the scenes for the named car and loads the first, as the player does on start.
	/// </summary>
	public static void Kur(string araba)
	{
		Type kontrol = typeof(restart).Assembly.GetType(araba);
		Host.Register(("restart", Baslangic), ("100m", () => Yaris(kontrol)),
			("anaMenu1", Bos), ("gameovermenu", Bos));
		Host.Load(0);
	}

	// Shows the ad, then loads the race.
	static void Baslangic()
	{
		GameObject baslat = new GameObject("baslat");
		baslat.AddComponent<reklam>();
		baslat.AddComponent<restart>();
	}

	// The menus' scripts are not in this code, so their scenes are blank placeholders.
	static void Bos()
	{
	}

	static void Yaris(Type kontrol)
	{
		Yol("yol0");
		GameObject yol = Yol("yol");
		Host.Prefab(yol);
		GameObject kamera = new GameObject("kamera");
		kamera.transform.position = new Vector3(0, 2.5f, -4);
		Transform[] trafik = { Trafik("trafikSol", -0.8f), Trafik("trafikSag", 0.8f) };

		// The spawner drops its bonus on the right side of each new piece, 25 units short of its middle.
		GameObject odul = Kutu("bonus", "Pickup2", new Vector3(0, 0.45f, 0), new Vector3(2, 2, 2), true);
		Host.Prefab(odul);
		GameObject sp = new GameObject("spawner");
		sp.transform.position = new Vector3(3, 0.45f, 75);
		sp.AddComponent<spawner>().odul = odul.transform;

		GameObject araba = Kutu("araba", "Player", new Vector3(0, 0.5f, 0), new Vector3(1.6f, 1, 3), false);
		araba.AddComponent<AudioSource>();
		Component surucu = araba.AddComponent(kontrol);
		araba.AddComponent<pickup>();
		araba.AddComponent<pedal>();

		// The public fields, set by name as the editor does; the tuning fields only ArabaHurdaKontrol has.
		Dictionary<string, object> alanlar = new Dictionary<string, object>
		{
			["yol"] = yol.transform, ["cam"] = kamera.transform, ["trafik"] = trafik,
			["sol"] = -4f, ["sag"] = 4f, ["carpan"] = 5,
			["mySkin"] = new GUISkin(), ["carpmabutton"] = new GUISkin(),
			["carpti"] = new AudioClip("carpti"), ["frenle"] = new AudioClip("frenle"),
			["kayanyazi"] = Parcacik("kayanyazi", araba), ["onluk"] = Parcacik("onluk", araba),
			["ts"] = 220, ["ms"] = 110, ["mns"] = 109, ["spd"] = 1.0035f, ["mfs"] = 1.1f,
		};
		foreach (KeyValuePair<string, object> alan in alanlar)
			kontrol.GetField(alan.Key)?.SetValue(surucu, alan.Value);
	}

	// A road piece, 100 long, with a "trigger" box across the road near its far end.
	static GameObject Yol(string ad)
	{
		GameObject yol = new GameObject(ad);
		yol.transform.position = new Vector3(0, 0.45f, 0);
		Kutu("trigger", "trigger", new Vector3(0, 0.45f, 40), new Vector3(10, 4, 1), true).transform.parent = yol.transform;
		return yol;
	}

	// Traffic: a car in one lane, with near-miss strips along both its sides that start a little
	// behind its rear, so that a car that runs into it crashes before it reaches a strip.
	static Transform Trafik(string ad, float serit)
	{
		GameObject trafik = new GameObject(ad);
		trafik.transform.position = new Vector3(0, 0.45f, 0);
		Kutu("araba", "Untagged", new Vector3(serit, 0.45f, 0), new Vector3(2, 1.5f, 4), false).transform.parent = trafik.transform;
		Kutu("serit", "Pickup", new Vector3(serit - 2.75f, 0.45f, 0.5f), new Vector3(3.5f, 1.5f, 3), true).transform.parent = trafik.transform;
		Kutu("serit", "Pickup", new Vector3(serit + 2.75f, 0.45f, 0.5f), new Vector3(3.5f, 1.5f, 3), true).transform.parent = trafik.transform;
		Host.Prefab(trafik);
		return trafik.transform;
	}

	static GameObject Kutu(string ad, string etiket, Vector3 yer, Vector3 boyut, bool tetik)
	{
		GameObject kutu = new GameObject(ad) { tag = etiket };
		kutu.transform.position = yer;
		BoxCollider carpisma = kutu.AddComponent<BoxCollider>();
		carpisma.size = boyut;
		carpisma.isTrigger = tetik;
		return kutu;
	}

	static ParticleSystem Parcacik(string ad, GameObject araba)
	{
		GameObject parcacik = new GameObject(ad);
		parcacik.transform.parent = araba.transform;
		return parcacik.AddComponent<ParticleSystem>();
	}
}
