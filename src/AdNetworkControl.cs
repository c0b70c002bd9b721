/// <summary>
/// Selects the ad network that every ad script serves from.
/// </summary>
public class AdNetworkControl
{
	public enum AdNetwork { Startapp, Admob };

	public static AdNetwork DefaultAdNetwork = AdNetwork.Startapp;
}
