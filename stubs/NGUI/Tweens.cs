// Small replacement for NGUI's tweens, which can't be had here: nothing is drawn, so an enabled
// tween finishes on its next Update, disables itself and sends callWhenFinished to eventReceiver.
using AnimationOrTween;
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public GameObject eventReceiver;
	public string callWhenFinished;
	public Direction direction = Direction.Forward;

	public void Toggle() { direction = (Direction)(-(int)direction); }

	void Update()
	{
		enabled = false;
		Finish();
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	protected virtual void Finish() { }
}

public class TweenPosition : UITweener { }

public class TweenTransform : UITweener { }

public class TweenScale : UITweener
{
	public Vector3 to = Vector3.one;

	protected override void Finish() { transform.localScale = to; }
}
