/*
 * When PlayIntroCinematic is set, plays the intro by enabling every child TweenScale and any
 * attached animation; otherwise it snaps the listed transforms to full scale.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	TweenScale[] scale;
	public Transform[] scaleTrans;
	// Use this for initialization
	void Start () {
		if(UIManager.PlayIntroCinematic){
			scale=transform.GetComponentsInChildren<TweenScale>();
			for(int i=0;i<scale.Length;i++){
				scale[i].enabled=true;
			}
			if(animation!=null){
				animation.Play();
			}

		}else{
			for (int i=0;i<scaleTrans.Length;i++){
				scaleTrans[i].localScale=Vector3.one;
			}
		}
	}
}
