/*
 * Keeps a single object alive across scene loads that holds the player skin sprites, player costs
 * and sound clips, sets up saved unlock and score values, and puts the chosen skin on the scene's
 * player. Awake removes any later copy, marks players 0 and 1 unlocked, and resets progress when
 * the saved SelectedPlayer is -1. It then requests an interstitial ad, logs analytics events and
 * reskins the object named "player". While enabled it listens for video ad events and loads
 * MainGame once a video has been watched to its end.
 */
using UnityEngine;

public class PlayerLinks : MonoBehaviour {
	
	public GoogleAnalyticsV3 googleAnalytics; 
	public static GameObject instance;
	public SpriteRenderer[] player_heads;
	public SpriteRenderer[] player_shirts;
	public SpriteRenderer[] player_hands;
	
	public static bool double_bonus = false;
	public static bool triple_bonus = false;
	
	public int[] players_cost;
	
	public AudioClip jump;
	public AudioClip click;

	// Use this for initialization
	void Awake () {
		
		// A copy that is not the first registered instance is destroyed at once, and the return
		// stops it from overwriting instance or prefs, so only the first object survives scene
		// changes.
		if(instance != gameObject && instance!=null)
		{
			DestroyImmediate(gameObject);
			return;
		}
		instance=gameObject;
		
		DontDestroyOnLoad(gameObject);
		
		PlayerPrefs.SetInt("unlocked_player_0",1);
		PlayerPrefs.SetInt("unlocked_player_1",1);
		if(PlayerPrefs.GetInt("SelectedPlayer")==-1)
		{
			PlayerPrefs.SetInt("SelectedPlayer",0);
			PlayerPrefs.SetInt("SCORE",0);
			PlayerPrefs.SetInt("unlocked_player_0",1);
			PlayerPrefs.SetInt("unlocked_player_1",1);
			PlayerPrefs.SetInt("unlocked_player_2",0);
			PlayerPrefs.SetInt("unlocked_player_3",0);
			PlayerPrefs.SetInt("unlocked_player_4",0);
			PlayerPrefs.SetInt("unlocked_player_5",0);
			PlayerPrefs.SetInt("unlocked_player_6",0);
			PlayerPrefs.SetInt("unlocked_player_7",0);
			for(int i=0;i<8;i++)
				PlayerPrefs.SetInt("personal_record_"+i,0);
		}
		Priprav_inter_reklamu();
		googleAnalytics.LogEvent("Web lantavik", "lantavik", "lantavik", 1L);
		setVisual(GameObject.Find("player"),PlayerPrefs.GetInt("SelectedPlayer"));
		googleAnalytics.LogEvent("FlappyFootballer", "Game", "Game started", 0L);
	}
	public static void Priprav_inter_reklamu()
	{
		// A value below 33 out of 0–100 picks the first ad unit about one time in three; otherwise
		// the second is requested.
		if(Random.Range(0.0f,100.0f)<33)
			AdMobAndroid.requestInterstital("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXX1");
		else
			AdMobAndroid.requestInterstital("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXX2");		
	}
	private void OnEnable()
	{
		VideoAd.onVideoViewEvent+=onVideoViewEvent;
	}
	
	private void OnDisable()
	{
		VideoAd.onVideoViewEvent-=onVideoViewEvent;
	}
	void onVideoViewEvent( double watched, double length )
	{
		// Only a view that reaches the full length reloads the game; shorter views do nothing.
		if(watched>=length)
			Application.LoadLevel("MainGame");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void setUnlocks()
	{
		// Buttons 1 to 7 match unlocked_player_1 to 7, and player 0 has no button here; an
		// unlocked player also has its btn_buy sprite hidden.
		for(int i=1;i<=7;i++)
		{
			GameObject.Find("button_unlock"+i).GetComponent<Button>().unlocked=PlayerPrefs.GetInt("unlocked_player_"+i);
			bool triggered=true;
			if(PlayerPrefs.GetInt("unlocked_player_"+i)==0)
				triggered=false;
			else
			{
				GameObject.Find("button_unlock"+i).transform.Find("btn_buy").GetComponent<SpriteRenderer>().enabled=false;				
			}
			GameObject.Find("button_unlock"+i).GetComponent<Button>().setTriggered(triggered);
		}
	}
	public void clicksound1()
	{
		Invoke("clicksound2",0.01f);
	}
	public void clicksound2()
	{	
		// The clip comes from the PlayerLinks on the object named UNDESTROY, not from this
		// component.
		AudioSource.PlayClipAtPoint(GameObject.Find("UNDESTROY").GetComponent<PlayerLinks>().click,Vector3.zero,1.00f);
	}	
	public void setVisual(GameObject p,int index)
	{
		print(p+" "+p.name+" "+index);
		// index must be valid in all three sprite arrays: the head goes on the root, the shirt on
		// body, and the same hand sprite on both hands.
		p.GetComponent<SpriteRenderer>().sprite=player_heads[index].sprite;
		p.transform.Find("body").GetComponent<SpriteRenderer>().sprite=player_shirts[index].sprite;
		p.transform.Find("hand_left").GetComponent<SpriteRenderer>().sprite=player_hands[index].sprite;
		p.transform.Find("hand_right").GetComponent<SpriteRenderer>().sprite=player_hands[index].sprite;
	}
}
