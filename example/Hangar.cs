// Example: does the engine's part for the hangar, as the README tells.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds a scene of named placeholder objects, sends Unity's start-up messages by hand, applies
/// the commands given in args, and prints each active object that shows a sprite or carries a
/// Button.
/// </summary>
public static class Hangar {

	// The art is blank placeholders with names.
	public static GameObject make(string name,Transform parent,string sprite)
	{
		GameObject g=new GameObject(name);
		g.transform.parent=parent;
		// A null sprite name leaves the renderer with no sprite, so the final print-out skips that
		// object unless it has a Button.
		g.AddComponent<SpriteRenderer>().sprite=sprite==null?null:new Sprite{name=sprite};
		return g;
	}

	/// <summary>
	/// Makes eight renderers with sprites named kind0 to kind7, for example head0 to head7.
	/// </summary>
	static SpriteRenderer[] art(string kind) => Enumerable.Range(0,8).Select(i=>new SpriteRenderer{sprite=new Sprite{name=kind+i}}).ToArray();

	public static ScoreToText score(string name,Transform parent)
	{
		GameObject s=make(name,parent,null);
		// Makes places Score1 to Score5, each with ten children named by the digits 0 to 9 and
		// carrying the sprite of that digit.
		for(int j=1;j<=5;j++)
		{
			Transform place=make("Score"+j,s.transform,null).transform;
			for(int c=0;c<10;c++) make(""+c,place,""+c);
		}
		return s.AddComponent<ScoreToText>();
	}

	static void build()
	{
		GameObject undestroy=make("UNDESTROY",null,null);
		PlayerLinks links=undestroy.AddComponent<PlayerLinks>();
		links.player_heads=art("head");
		links.player_shirts=art("shirt");
		links.player_hands=art("hand");
		links.click=new AudioClip{name="click"};
		links.googleAnalytics=undestroy.AddComponent<GoogleAnalyticsV3>();
		// i = -1 makes "player", then player_0 to player_7 follow: nine figures, each with a body
		// and two hands.
		for(int i=-1;i<=7;i++)
		{
			Transform p=make(i<0?"player":"player_"+i,null,"").transform;
			make("body",p,"");
			make("hand_left",p,"").AddComponent<Mavanie>().right=false;
			make("hand_right",p,"").AddComponent<Mavanie>();
			// Start angles are written straight into the euler z, which works here because
			// rotation is a plain field.
			p.Find("hand_left").rotation.eulerAngles.z=260;
			p.Find("hand_right").rotation.eulerAngles.z=120;
		}
		// Makes seven buttons, button_unlock1 to button_unlock7, each with a btn_buy child.
		for(int i=1;i<=7;i++) make("btn_buy",make("button_unlock"+i,null,"unlock").AddComponent<Button>().transform,"buy");
		make("BUY",null,"buy").AddComponent<Button>();
		make("button_puppet",null,"puppet").AddComponent<Button>();
		score("ScoreBest",make("Canvas",null,null).transform);
		make("menu",null,null).AddComponent<AvatarMenu>();
		GameObject cloud=make("cloud",null,"cloud");
		// The width 3.2 sets how far the cloud moves per tick: 3.2 / 320 = 0.01.
		cloud.GetComponent<SpriteRenderer>().bounds.size=new Vector3(3.2f,1,0);
		cloud.AddComponent<CloudScript>();
	}

	// Sends each message in turn to every active object, skipping one destroyed meanwhile.
	static void send(params string[] messages)
	{
		// The list is copied first, so scripts can add or remove objects while the messages run.
		foreach(GameObject g in GameObject.scene.ToArray())
			foreach(string message in messages)
				if(g.activeSelf&&GameObject.scene.Contains(g)) g.SendMessage(message);
	}

	/// <summary>
	/// For example, hand_left under player_3 gives "player_3/hand_left".
	/// </summary>
	static string path(Transform t) => t.parent==null?t.name:path(t.parent)+"/"+t.name;

	public static void Main(string[] args)
	{
		build();
		// Every object gets Awake and OnEnable before any object gets Start.
		send("Awake","OnEnable");
		send("Start");
		// "click" plays the click sound, and "video" uses the next two arguments as the seconds
		// watched and the video length. Any other argument is parsed as a tick count, so "900"
		// sends FixedUpdate 900 times.
		for(int a=0;a<args.Length;a++)
			if(args[a]=="click") PlayerLinks.instance.GetComponent<PlayerLinks>().clicksound1();
			else if(args[a]=="video") VideoAd.playAd(double.Parse(args[++a]),double.Parse(args[++a]));
			else for(int tick=int.Parse(args[a]);tick>0;tick--) send("FixedUpdate");
		foreach(GameObject g in GameObject.scene)
		{
			SpriteRenderer r=g.GetComponent<SpriteRenderer>();
			Button b=g.GetComponent<Button>();
			// The sprite part appears only for an enabled renderer that has a sprite, and the
			// button part whenever the object has a Button.
			string shows=(r.enabled&&r.sprite!=null?" sprite "+r.sprite.name:"")+(b!=null?" unlocked "+b.unlocked+" triggered "+b.triggered:"");
			if(g.activeSelf&&shows!="") System.Console.WriteLine(path(g.transform)+" at "+g.transform.position+" z "+g.transform.rotation.eulerAngles.z+shows);
		}
	}
}
