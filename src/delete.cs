using UnityEngine;

/// <summary>
/// Erases all saved PlayerPrefs data when the object loads, both in Awake and again in Start.
/// </summary>
public class delete : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.DeleteAll();
	}

	void Start () {
		PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
