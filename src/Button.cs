using UnityEngine;

public class Button : MonoBehaviour {

	public int unlocked=0;
	public bool triggered=false;

	// Shows or hides every hangar button whose object has that name, hidden ones included.
	public static void setAllButtonsInMainHangarActive(string name,bool active)
	{
		foreach(Button b in FindObjectsOfType<Button>(true))
			if(b.gameObject.name==name) b.gameObject.SetActive(active);
	}
	public void setTriggered(bool triggered)
	{
		this.triggered=triggered;
	}
}
