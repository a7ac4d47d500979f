// Stand-in for the Unity engine: only the members that the hangar scripts and the example call, each doing its work plainly.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal static HashSet<Object> kept=new HashSet<Object>();

		/// <summary>
		/// A Component passed here is left in place, while Unity would destroy it. Removing the
		/// object also sends no OnDisable or OnDestroy, which Unity would send.
		/// </summary>
		public static void DestroyImmediate(Object obj) { GameObject.scene.Remove(obj as GameObject); }
		public static void DontDestroyOnLoad(Object target) { kept.Add(target); }
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component => GameObject.scene.Where(g=>includeInactive||g.activeSelf).SelectMany(g=>g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object {
		public static List<GameObject> scene=new List<GameObject>();
		internal List<Component> components=new List<Component>();
		public Transform transform;
		public bool activeSelf=true;

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			scene.Add(this);
		}
		public static GameObject Find(string name) => scene.Find(g=>g.activeSelf&&g.name==name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake and OnEnable when a component is added to an active object, but
			// here nothing is called, so the example sends those messages itself.
			T component=new T{gameObject=this};
			components.Add(component);
			return component;
		}
		public void SetActive(bool value) { activeSelf=value; }
		public void SendMessage(string methodName)
		{
			foreach(Component c in components.ToArray()) c.call(methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public new string name => gameObject.name;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal void call(string methodName) => GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this,null);
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { System.Console.WriteLine(message); }
		public void Invoke(string methodName,float time)
		{
			// Blocks the thread for the whole delay and then calls the method, while Unity
			// schedules the call and returns at once.
			System.Threading.Thread.Sleep((int)(time*1000));
			call(methodName);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale=new Vector3(1,1,1);
		public Quaternion rotation;

		public Vector3 position
		{
			// Adds the parent's position only, ignoring the parent's rotation and scale, which
			// Unity applies.
			get => parent==null?localPosition:parent.position+localPosition;
			set => localPosition=parent==null?value:value-parent.position;
		}
		public void Rotate(Vector3 eulers)
		{
			rotation.eulerAngles+=eulers;
			rotation.eulerAngles.z=(rotation.eulerAngles.z%360+360)%360;
		}
		public Transform Find(string name) => GameObject.scene.Find(g=>g.transform.parent==this&&g.name==name)?.transform;
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Vector3 {
		public float x,y,z;

		public Vector3(float x,float y,float z) { this.x=x; this.y=y; this.z=z; }
		public static Vector3 zero => new Vector3(0,0,0);
		public static Vector3 operator +(Vector3 a,Vector3 b) => new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator -(Vector3 a,Vector3 b) => a+b*-1;
		public static Vector3 operator *(Vector3 a,float d) => new Vector3(a.x*d,a.y*d,a.z*d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Renderer : Component {
		public bool enabled=true;
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public static void PlayClipAtPoint(AudioClip clip,Vector3 position,float volume) { System.Console.WriteLine("clip played: "+clip.name); }
	}

	public static class Mathf {
		public static int Min(int a,int b) => a<b?a:b;
		public static float DeltaAngle(float current,float target)
		{
			float delta=((target-current)%360+360)%360;
			return delta>180?delta-360:delta;
		}
	}

	public static class Random {
		static System.Random random=new System.Random();
		public static float Range(float min,float max) => min+(float)random.NextDouble()*(max-min);
	}

	// Kept as key=value lines in a text file, so progress lasts between runs and can be set by hand.
	public static class PlayerPrefs {
		public static string path="prefs.txt";

		static Dictionary<string,int> load()
		{
			Dictionary<string,int> prefs=new Dictionary<string,int>();
			if(File.Exists(path))
				foreach(string line in File.ReadAllLines(path))
					if(line.Contains('=')) prefs[line.Split('=')[0].Trim()]=int.Parse(line.Split('=')[1]);
			return prefs;
		}
		public static int GetInt(string key) { load().TryGetValue(key,out int value); return value; }
		public static void SetInt(string key,int value)
		{
			Dictionary<string,int> prefs=load();
			prefs[key]=value;
			File.WriteAllLines(path,prefs.Select(p=>p.Key+"="+p.Value));
		}
	}

	public static class Application {
		public static int loadedLevel;

		// Unloads all but the objects kept by DontDestroyOnLoad; the level itself is not part of this code.
		public static void LoadLevel(string name)
		{
			GameObject.scene.RemoveAll(g=>!Object.kept.Contains(g));
			System.Console.WriteLine("level loaded: "+name);
		}
	}
}

namespace UnityEngine.UI {}
