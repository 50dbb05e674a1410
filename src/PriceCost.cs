using UnityEngine;

/// <summary>
/// Shows the price for tank pages 1..3; page 0 leaves the label untouched.
/// </summary>
public class PriceCost : MonoBehaviour {
	public UILabel l;
	// Use this for initialization
	void Start () {
		switch(SelectTanks.currentTankPage){
		case 1:
			l.text="cost\n2000$?";
			break;
		case 2:
			l.text="cost\n4000$?";
			break;
		case 3:
			l.text="cost\n8000$?";
			break;

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
