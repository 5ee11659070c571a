/// <summary>
/// Holds the banked cash that the car controllers set on a crash.
/// </summary>
public class dolar
{
	public static int nakit;
}
