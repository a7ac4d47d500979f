// Stand-in for the Google Analytics plugin: prints each event instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public void LogEvent(string category,string action,string label,long value)
	{
		print("analytics event: "+category+", "+action+", "+label+", "+value);
	}
}
