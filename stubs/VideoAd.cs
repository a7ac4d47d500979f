// Stand-in for the video ad plugin: playing a video reports how many of its seconds were watched.
public static class VideoAd {

	public static event System.Action<double,double> onVideoViewEvent;

	public static void playAd(double watched,double length) { onVideoViewEvent?.Invoke(watched,length); }
}
