/*
 * Draws an integer score using five child slots, Score1 to Score5, each holding digit sprites
 * named 0 to 9, and enables one sprite per digit used. An object whose name contains "record"
 * shows the saved SCORE. refresh must be called again after score changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreToText : MonoBehaviour {
	
	
	private List<GameObject> numbers;
	
	private Vector3 pos;
	
	public int score=12;
	
	// Use this for initialization
	void Awake () {
		pos=transform.localPosition;
		if(gameObject.name.Contains("record"))
			score=PlayerPrefs.GetInt("SCORE");
		numbers=new List<GameObject>();
		for(int j=1;j<=5;j++)
			numbers.Add(transform.Find("Score"+j).gameObject);
		refresh();
	}
	public void refresh()
	{
		// Redraws only under a parent other than MenuBar, or under MenuBar in a scene other than
		// index 0 while GameEngine.game_menu is set.
		if((transform.parent!=null)&&(Application.loadedLevel != 0)&&(transform.parent.name=="MenuBar")&&(GameEngine.game_menu)|| ((transform.parent!=null)&&(transform.parent.name!="MenuBar")))
		{
				for(int i=1;i<=5;i++)
					for(int c=0;c<10;c++)
					numbers[i-1].transform.Find(""+c).GetComponent<SpriteRenderer>().enabled=false;
				// Capping at 99999 keeps at most five digits, and subtracting 48 turns each
				// character into its value, with digits[0] the most significant.
				char[] znaky=Mathf.Min(99999,score).ToString().ToCharArray();
				int[] digits=new int[znaky.Length];
				for(int i=0;i<znaky.Length;i++)
				{
					digits[i]=znaky[i]-48;
				}
				// Slots fill from Score5 downward; for 305, Score5 shows 3, Score4 shows 0, Score3
				// shows 5, and Score1 and Score2 stay blank.
				if(digits.Length>4)
				numbers[0].transform.Find(digits[4]+"").GetComponent<SpriteRenderer>().enabled=true;
				if(digits.Length>3)
				numbers[1].transform.Find(digits[3]+"").GetComponent<SpriteRenderer>().enabled=true;
				if(digits.Length>2)
				numbers[2].transform.Find(digits[2]+"").GetComponent<SpriteRenderer>().enabled=true;
				if(digits.Length>1)
				numbers[3].transform.Find(digits[1]+"").GetComponent<SpriteRenderer>().enabled=true;
				if(digits.Length>0)
				numbers[4].transform.Find(digits[0]+"").GetComponent<SpriteRenderer>().enabled=true;
				// For three digits the shift is 3*0.3-0.35 = 0.55 left, times the x scale, always
				// taken from the saved pos so repeated refreshes do not add up.
				Vector3 offset=new Vector3(Mathf.Min(digits.Length,5),0,0)*0.3f+new Vector3(-0.35f,0,0);
				offset=offset*transform.localScale.x;
				transform.localPosition=pos-offset;
		}
	}
}
