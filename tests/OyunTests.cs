using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the example program's scenes, driving it only as a person would.
/// </summary>
public class OyunTests : IDisposable
{
	string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		File.Delete(prefs);
	}

	// Starts the game with this car and runs the first frame, after which "100m" is loaded.
	void Basla(string araba)
	{
		Host.PrefsFile = prefs;
		Host.Hold(null);
		Input.acceleration = new Vector3(0, 0);
		Host.Reports.Clear();
		Sahne.Kur(araba);
		Host.Frame();
	}

	static int Hiz()
	{
		return int.Parse(Host.Texts[1]);
	}

	static float Z(string ad)
	{
		return GameObject.Find(ad).transform.position.z;
	}

	// Runs frames until the condition holds, at most that many.
	static void Kadar(Func<bool> kosul, int en)
	{
		int i = 0;
		do
			Host.Frame();
		while (!kosul() && ++i < en);
		Assert.True(kosul());
	}

	static void Egim(float x, int kare)
	{
		Input.acceleration = new Vector3(x, 0);
		Host.Frames(kare);
		Input.acceleration = new Vector3(0, 0);
	}

	// Steers to the right edge, holding Gaz, until the first traffic is passed with a near miss.
	static void YakinGec()
	{
		Input.acceleration = new Vector3(1, 0);
		Host.Hold("Gaz");
		Kadar(() => Host.Reports.Contains("particles: kayanyazi"), 1000);
		Host.Frames(30);
	}

	// Beyaz steers a fifth of the tilt a frame: 20 frames take it from the edge at 4 to the middle.
	static void OrtayaDonupCarp()
	{
		Egim(-1, 20);
		Kadar(() => Host.Texts.Contains("Game Over"), 1500);
	}

	[Theory]
	[InlineData("ArabaBeyazKontrol", 200, 5)]
	[InlineData("ArabaCoupeKontrol", 145, 8)]
	[InlineData("ArabaDondurmaKontrol", 75, 8)]
	[InlineData("ArabaHurdaKontrol", 110, 9)]
	[InlineData("ArabaJeepKontrol", 130, 10)]
	[InlineData("ArabaPickupKontrol", 110, 9)]
	[InlineData("ArabaPolisKontrol", 145, 7)]
	[InlineData("ArabaRallyKontrol", 159, 4)]
	[InlineData("ArabaSaloonKontrol", 115, 9)]
	[InlineData("ArabaSariKontrol", 180, 5)]
	[InlineData("ArabaStockKontrol", 159, 7)]
	[InlineData("rabaLimoKontrol", 89, 10)]
	public void Surus(string araba, int tavan, int bolen)
	{
		Basla(araba);
		Host.Frames(120);
		Assert.Equal("SPEED", Host.Texts[0]);
		Assert.InRange(Hiz(), 1, tavan);
		Assert.Equal("KMH", Host.Texts[2]);
		Assert.True(int.Parse(Host.Texts[3].Substring("Distance ".Length)) > 0);
		Assert.InRange(Z("araba") - Z("kamera"), 4f, 6f);

		Egim(1, 4 * bolen + 10);
		Assert.Equal(4f, GameObject.Find("araba").transform.position.x);
	}

	[Fact]
	public void SonsuzYol()
	{
		Basla("ArabaBeyazKontrol");
		float spawner = Z("spawner");
		Input.acceleration = new Vector3(1, 0);
		Host.Hold("Gaz");
		Kadar(() => GameObject.Find("yol1") != null, 500);
		GameObject trafik = GameObject.Find("trafikSol(Clone)") ?? GameObject.Find("trafikSag(Clone)");
		Assert.True(trafik.transform.position.z > Z("araba"));
		Host.Frame();
		Assert.Null(GameObject.Find("yol2"));

		Kadar(() => GameObject.Find("yol0") == null, 1000);
		Assert.Equal(100f, Z("yol2") - Z("yol1"));
		Host.Frame();
		Assert.Equal(spawner + 100, Z("bonus(Clone)"));
	}

	[Fact]
	public void GazVeFren()
	{
		Basla("ArabaBeyazKontrol");
		Host.Frames(120);
		int bos = Hiz();

		Basla("ArabaBeyazKontrol");
		Host.Hold("Gaz");
		Host.Frames(120);
		int gazli = Hiz();
		Assert.True(gazli > bos);

		Host.Hold("Fren");
		Host.Frames(30);
		Assert.True(Hiz() < gazli);
		Assert.Contains("sound: frenle", Host.Reports);
	}

	[Fact]
	public void Carpisma()
	{
		File.WriteAllText(prefs, "Cash=50\n");
		Basla("ArabaBeyazKontrol");
		YakinGec();
		OrtayaDonupCarp();
		Assert.Contains("Near Miss :         1", Host.Texts);
		Assert.Contains("Cash Bonus: x  5", Host.Texts);
		Assert.Contains("Total Cash :     5", Host.Texts);
		Assert.Contains("Cash=55", File.ReadAllLines(prefs));
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains("sound: carpti", Host.Reports);

		// Steering off the crashed car and back into it is a new contact, but the run is banked once.
		Egim(1, 20);
		OrtayaDonupCarp();
		Assert.Contains("Cash=55", File.ReadAllLines(prefs));

		Host.Click("Restart");
		Host.Frame();
		Assert.Equal("scene: 100m", Host.Reports.Last());
		Assert.Equal(1f, Time.timeScale);
		Host.Hold("Gaz");
		Kadar(() => Host.Texts.Contains("Game Over"), 1000);
		Assert.Contains("Near Miss :         0", Host.Texts);

		Host.Click("Main Menu");
		Host.Frame();
		Assert.Equal("scene: anaMenu1", Host.Reports.Last());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HurdaCarpisma()
	{
		Basla("ArabaHurdaKontrol");
		Host.Hold("Gaz");
		Kadar(() => Host.Reports.Contains("sound: carpti"), 1000);
		Host.Frame();
		Assert.Contains("Total Cash :     0", Host.Texts);
		Assert.DoesNotContain("Game Over", Host.Texts);
		Host.Frames(110);
		Assert.DoesNotContain("scene: gameovermenu", Host.Reports);
		Host.Frames(15);
		Assert.Contains("scene: gameovermenu", Host.Reports);
	}

	[Fact]
	public void YakinGecisVeOdul()
	{
		Basla("ArabaBeyazKontrol");
		YakinGec();
		Kadar(() => Host.Reports.Contains("particles: onluk"), 500);
		Assert.DoesNotContain("Game Over", Host.Texts);
		OrtayaDonupCarp();
		Assert.Contains("Near Miss :         1", Host.Texts);
	}

	[Fact]
	public void Baslangic()
	{
		Basla("ArabaBeyazKontrol");
		Assert.Equal(new[] { "scene: restart", "log: Heyzap: interstitial shown: default", "scene: 100m" }, Host.Reports);
	}

	// Past 3.3 from the middle a car above speed 0.3 loses speed; at 3.0, or below speed 0.3, it keeps it.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Kenar(bool gazli)
	{
		int[] hizlar = new int[2];
		for (int i = 0; i < 2; i++)
		{
			Basla("ArabaBeyazKontrol");
			Host.Hold(gazli ? "Gaz" : null);
			Host.Frames(240);
			Host.Hold(null);
			int egik = i == 0 ? 15 : 20;
			Egim(1, egik);
			Host.Frames(50 - egik);
			hizlar[i] = Hiz();
		}
		if (gazli)
			Assert.True(hizlar[1] < hizlar[0]);
		else
			Assert.Equal(hizlar[0], hizlar[1]);
	}

	[Fact]
	public void OyuncuOlmayanCarpmaz()
	{
		Basla("ArabaBeyazKontrol");
		GameObject.Find("araba").tag = "Untagged";
		Host.Hold("Gaz");
		Kadar(() => Z("araba") > 110, 1000);
		Assert.DoesNotContain("Game Over", Host.Texts);
		Assert.DoesNotContain("sound: carpti", Host.Reports);
	}

	[Theory]
	[MemberData(nameof(Arabalar))]
	public void IkiTrafikDeGelir(string araba)
	{
		Basla(araba);
		Input.acceleration = new Vector3(1, 0);
		Host.Hold("Gaz");
		Kadar(() => GameObject.Find("trafikSol(Clone)") != null && GameObject.Find("trafikSag(Clone)") != null, 6000);
	}

	public static TheoryData<string> Arabalar()
	{
		return new TheoryData<string>(Sahne.arabalar);
	}
}
