// Stand-in for NGUI, the UI plug-in: the sprite's fill and the scale and position tweens.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

/// <summary>While enabled, moves its value from its start to its end over duration, after delay, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1;
	float elapsed;
	bool playing;

	public void PlayForward()
	{
		playing = false;
		enabled = true;
	}

	void Update()
	{
		if (!playing)
		{
			elapsed = 0;
			playing = true;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float factor = Mathf.Clamp01((elapsed - delay) / duration);
		Apply(factor);
		if (factor >= 1)
		{
			playing = false;
			enabled = false;
		}
	}

	protected abstract void Apply(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;

	protected override void Apply(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}
