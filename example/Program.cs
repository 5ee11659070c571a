/*
 * Checks the one car argument against Sahne.arabalar, builds its scenes, then reads commands from
 * standard input that set the tilt, press GUI buttons through Host and run frames, printing what
 * the last frame drew.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game with the car named on the command line and runs it from commands, one a line.
/// </summary>
public static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1 || !Sahne.arabalar.Contains(args[0]))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- CAR");
			Console.Error.WriteLine("CAR: " + string.Join(", ", Sahne.arabalar));
			Console.Error.WriteLine("then, one a line: tilt X Y | hold CAPTION | release | click CAPTION | frames N");
			// A bad or missing car exits with code 2.
			return 2;
		}
		Sahne.Kur(args[0]);
		string satir;
		while ((satir = Console.ReadLine()) != null)
		{
			// Splitting only at the first space keeps a caption with spaces whole.
			string[] parca = satir.Trim().Split(' ', 2);
			string arg = parca.Length > 1 ? parca[1].Trim() : "";
			try
			{
				switch (parca[0])
				{
					case "tilt":
						float[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)
							.Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
						// A single number makes xy[1] throw IndexOutOfRangeException, which is
						// reported as a bad command; extra numbers are ignored.
						Input.acceleration = new Vector3(xy[0], xy[1], 0);
						break;
					case "hold":
						Host.Hold(arg);
						break;
					case "release":
						Host.Hold(null);
						break;
					case "click":
						Host.Click(arg);
						break;
					case "frames":
						Host.Frames(int.Parse(arg));
						// Only the last frame's texts are printed, with empty ones dropped.
						Console.WriteLine(string.Join(" | ", Host.Texts.Where(t => t != "")));
						break;
					case "":
						break;
					default:
						Console.Error.WriteLine("unknown command: " + satir);
						break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.Error.WriteLine("bad command: " + satir);
			}
		}
		return 0;
	}
}
