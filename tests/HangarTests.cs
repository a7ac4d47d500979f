/*
 * xUnit tests that drive the example hangar through Hangar.Main and check three things: the stored
 * prefs, the printed output, and the sprites and flags left on named scene objects. Nearly every
 * test starts with run, which writes the prefs file and rebuilds the scene from scratch. The scene
 * list, PlayerLinks.instance, the prefs file and the console are static, so the tests share them,
 * and each run depends on run's reset rather than on test order. The helpers find objects by name
 * and walk their children by name, just as the example built them.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HangarTests {

	// Unloads the last scene, stores the prefs and starts the example's hangar; returns what it printed.
	static string run(string prefs,params string[] args)
	{
		// Each object of the previous run gets OnDisable before the list is dropped.
		foreach(GameObject g in GameObject.scene) g.SendMessage("OnDisable");
		GameObject.scene.Clear();
		// Cleared so the new UNDESTROY object counts as the first copy and is kept, not destroyed
		// as a second one.
		PlayerLinks.instance=null;
		File.WriteAllText(PlayerPrefs.path,prefs);
		StringWriter output=new StringWriter();
		// Everything Main prints, including stub output such as analytics events and clips played,
		// ends up in output.
		System.Console.SetOut(output);
		Hangar.Main(args);
		return output.ToString();
	}

	static string[] dress(string name)
	{
		Transform p=GameObject.Find(name).transform;
		// Reads four sprite names in the same order that character lists them: head on the figure
		// itself, shirt on body, then hand on each hand.
		return new[]{p,p.Find("body"),p.Find("hand_left"),p.Find("hand_right")}.Select(t=>t.GetComponent<SpriteRenderer>().sprite.name).ToArray();
	}

	static string[] character(int i) => new[]{"head"+i,"shirt"+i,"hand"+i,"hand"+i};

	/// <summary>
	/// An enabled btn_buy sprite means the character behind that button can still be bought.
	/// </summary>
	static bool buy(int i) => GameObject.Find("button_unlock"+i).transform.Find("btn_buy").GetComponent<SpriteRenderer>().enabled;

	static bool shown(Component score,int place,int digit) => score.transform.Find("Score"+place).Find(""+digit).GetComponent<SpriteRenderer>().enabled;

	[Fact]
	public void start_keeps_first_copy_unlocks_0_and_1_logs_and_dresses_player()
	{
		// Lines are split on newlines and parsed by the stub's key=value reader.
		string output=run("SelectedPlayer=3\nSCORE=50\nunlocked_player_1=0");
		// Both starting characters end up unlocked even though the file stored 0 for character 1,
		// while SCORE keeps its 50.
		Assert.Equal(new[]{1,1,50},new[]{"unlocked_player_0","unlocked_player_1","SCORE"}.Select(PlayerPrefs.GetInt));
		Assert.Equal(2,Regex.Matches(output,"analytics event").Count);
		Assert.Equal(character(3),dress("player"));
		Application.LoadLevel("MainGame");
		// After a level load, only the object kept by DontDestroyOnLoad is left in the scene.
		Assert.Equal(new[]{PlayerLinks.instance},GameObject.scene);
	}

	[Fact]
	public void selected_player_stored_as_minus_1_resets_progress()
	{
		run("SelectedPlayer=-1\nSCORE=50\nunlocked_player_5=1\npersonal_record_7=9");
		Assert.Equal(new[]{0,0,0,0},new[]{"SelectedPlayer","SCORE","unlocked_player_5","personal_record_7"}.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void second_copy_is_destroyed_before_it_requests_or_logs()
	{
		run("");
		// Cleared so any request made by the copy would show up here.
		AdMobAndroid.interstitial=null;
		GameObject copy=Hangar.make("UNDESTROY",null,null);
		copy.AddComponent<PlayerLinks>();
		copy.SendMessage("Awake");
		Assert.DoesNotContain(copy,GameObject.scene);
		Assert.Null(AdMobAndroid.interstitial);
	}

	[Fact]
	public void hangar_shows_an_interstitial_every_900_ticks_and_prepares_the_next()
	{
		Assert.DoesNotContain("interstitial shown",run("","899"));
		// 899 ticks show nothing and 900 ticks show exactly one interstitial, with a new one
		// requested afterwards.
		Assert.Single(Regex.Matches(run("","900"),"interstitial shown"));
		Assert.NotNull(AdMobAndroid.interstitial);
		int first=0;
		// Over 300 draws, first counts ad ids that end in 1, and the range check allows for random
		// spread.
		for(int i=0;i<300;i++)
		{
			PlayerLinks.Priprav_inter_reklamu();
			if(AdMobAndroid.interstitial.EndsWith("1")) first++;
		}
		Assert.InRange(first,60,140);
	}

	[Fact]
	public void hangar_screen_shows_selected_character_its_record_and_unlocks()
	{
		run("SelectedPlayer=2\npersonal_record_2=345\nunlocked_player_4=1\nopened_puppet=1");
		Assert.Equal(character(2),dress("player_0"));
		ScoreToText best=GameObject.Find("ScoreBest").GetComponent<ScoreToText>();
		// A record of 345 shows 3 in Score5, 4 in Score4 and 5 in Score3, and Score2 shows no
		// leading 0.
		Assert.True(shown(best,5,3)&&shown(best,4,4)&&shown(best,3,5)&&!shown(best,2,0));
		Button unlock4=GameObject.Find("button_unlock4").GetComponent<Button>();
		// Button 4 is unlocked and triggered with its buy sign hidden, while button 5 still shows
		// its buy sign.
		Assert.True(unlock4.unlocked==1&&unlock4.triggered&&!buy(4)&&buy(5));
		Assert.False(GameObject.Find("button_unlock5").GetComponent<Button>().triggered);
		// GameObject.Find skips inactive objects, so a null here means both buttons are hidden or
		// gone.
		Assert.Null(GameObject.Find("button_puppet") ?? GameObject.Find("BUY"));
	}

	[Fact]
	public void slot_player_i_wears_character_i_beside_its_button()
	{
		run("unlocked_player_3=1");
		Assert.Equal(character(3),dress("player_3"));
		Assert.Equal(character(7),dress("player_7"));
		Assert.True(GameObject.Find("button_unlock3").GetComponent<Button>().unlocked==1&&!buy(3));
		Assert.NotNull(GameObject.Find("button_puppet"));
	}

	[Fact]
	public void setVisual_dresses_head_shirt_and_both_hands()
	{
		run("");
		PlayerLinks.instance.GetComponent<PlayerLinks>().setVisual(GameObject.Find("player_0"),5);
		Assert.Equal(character(5),dress("player_0"));
	}

	[Fact]
	public void click_plays_the_click_clip()
	{
		Assert.Contains("clip played: click",run("","click"));
	}

	[Fact]
	public void video_watched_to_its_end_loads_MainGame_one_cut_short_nothing()
	{
		Assert.DoesNotContain("level loaded",run("","video","10","30"));
		VideoAd.playAd(30,30);
		Assert.Null(GameObject.Find("player"));
	}

	[Fact]
	public void score_is_capped_and_shifted_left_by_digits_and_scale()
	{
		run("personal_record_0=123456");
		ScoreToText best=GameObject.Find("ScoreBest").GetComponent<ScoreToText>();
		Assert.True(Enumerable.Range(1,5).All(place=>shown(best,place,9)));
		// A record of 123456 shows 9 in all five places, and the score sits at x -1.15; three
		// digits at scale 2 put it at -1.1.
		Assert.Equal(-1.15,best.transform.localPosition.x,4);
		best.transform.localScale=new Vector3(2,2,2);
		best.score=345;
		best.refresh();
		Assert.Equal(-1.1,best.transform.localPosition.x,4);
	}

	[Fact]
	public void score_named_record_shows_SCORE_and_under_MenuBar_redraws_only_outside_level_0_in_game_menu()
	{
		// Written directly because this test builds its own score objects instead of calling run.
		File.WriteAllText(PlayerPrefs.path,"SCORE=57");
		ScoreToText record=Hangar.score("record",Hangar.make("panel",null,null).transform);
		record.gameObject.SendMessage("Awake");
		Assert.True(shown(record,5,5)&&shown(record,4,7));
		// For SCORE=57, a redraw shows 5 in Score5, so its 0 is hidden; without a redraw every
		// digit keeps the enabled renderer it was made with.
		foreach(var (level,menu,redraws) in new[]{(0,true,false),(1,false,false),(1,true,true)})
		{
			Application.loadedLevel=level;
			GameEngine.game_menu=menu;
			ScoreToText s=Hangar.score("ScoreGame",Hangar.make("MenuBar",null,null).transform);
			s.gameObject.SendMessage("Awake");
			Assert.Equal(!redraws,shown(s,5,0));
		}
		// Reset because loadedLevel is static and other tests expect level 0.
		Application.loadedLevel=0;
	}

	[Fact]
	public void cloud_moves_left_by_width_over_320_and_wraps_past_minus_5()
	{
		run("","1");
		Transform cloud=GameObject.Find("cloud").transform;
		// One tick moves the cloud from 0 to -0.01, its width 3.2 divided by 320.
		Assert.Equal(-0.01,cloud.position.x,4);
		cloud.position=new Vector3(-4.995f,2,3);
		cloud.gameObject.SendMessage("FixedUpdate");
		// Just past -5 the cloud jumps to x 20, keeping y and z.
		Assert.Equal("(20.00, 2.00, 3.00)",cloud.position.ToString());
	}

	[Fact]
	public void limbs_turn_8_degrees_a_tick_and_reverse_on_their_side_checks()
	{
		run("","27");
		Transform player=GameObject.Find("player").transform;
		// After 27 ticks the hands have moved from their start angles, 120 on the right and 260 on
		// the left, to 112 and 268.
		Assert.Equal(112,player.Find("hand_right").rotation.eulerAngles.z);
		Assert.Equal(268,player.Find("hand_left").rotation.eulerAngles.z);
	}
}
