/*
 * Sets up the avatar menu on start and shows an interstitial ad at intervals; checkLocks is static
 * so other code can refresh the best score, character slots and unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
public class AvatarMenu : MonoBehaviour {

	private int timer=0;




	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("opened_puppet")==1) {
			Button.setAllButtonsInMainHangarActive("button_puppet", false);
			}
		checkLocks();
		PlayerLinks.Priprav_inter_reklamu();
		}

	void FixedUpdate()
		{
		timer++;
		// timer counts fixed steps; at each multiple of 900 the prepared interstitial is shown and
		// the next one is prepared.
		if(timer%900==0) {AdMobAndroid.displayInterstital(); PlayerLinks.Priprav_inter_reklamu();}
		}

	public static void checkLocks() 
		{
		// The key depends on the character, so selected player 3 reads personal_record_3.
		GameObject.Find("ScoreBest").GetComponent<ScoreToText>().score=PlayerPrefs.GetInt("personal_record_"+PlayerPrefs.GetInt("SelectedPlayer"));
		GameObject.Find("ScoreBest").GetComponent<ScoreToText>().refresh();

		GameObject.Find("UNDESTROY").GetComponent<PlayerLinks>().setVisual(GameObject.Find("player_0"),PlayerPrefs.GetInt("SelectedPlayer")) ;
		// Slot player_i shows character i, beside button_unlock i; player_0 mirrors the selected one.
		for(int i=1;i<=7;i++)
			{
		GameObject.Find("UNDESTROY").GetComponent<PlayerLinks>().setVisual(GameObject.Find("player_"+i), i ); 
			}
		GameObject.Find("UNDESTROY").GetComponent<PlayerLinks>().setUnlocks() ;
		Button.setAllButtonsInMainHangarActive ("BUY",false);


		}
}
