// Stand-in for the AdMob Android ad plugin: keeps the requested interstitial and prints it when shown.
public static class AdMobAndroid {

	public static string interstitial;

	public static void requestInterstital(string adUnitId) { interstitial=adUnitId; }
	public static void displayInterstital()
	{
		if(interstitial!=null) System.Console.WriteLine("interstitial shown: "+interstitial);
		interstitial=null;
	}
}
