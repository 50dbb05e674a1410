/*
 * Shows a loading screen while scene 1 loads asynchronously, stretching the bar with load progress
 * and swapping the visible loadEnter transform once loading finishes.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public Transform[] loadEnter;
	public Transform LoadBar;
	private AsyncOperation async = null;

	// Use this for initialization
	void Start () {
		loadEnter[1].localScale=Vector3.zero;
		loadEnter[0].localScale=Vector3.one;
		StartCoroutine(Load());
	}


	IEnumerator Load(){

		async=Application.LoadLevelAsync(1);
		yield return async;
		loadEnter[0].localScale=Vector3.zero;
		loadEnter[1].localScale=Vector3.one;

	}


	void OnDestroy(){

		async = null; 

	}
	// Update is called once per frame
	void Update () {
		// Progress runs from 0 to 1, so the bar grows to at most 502 wide.
		LoadBar.localScale=new Vector3(async.progress*502,41,0);
	}

}
