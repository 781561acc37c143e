/*
 * Flips a crowd between two texture frames by changing both materials together every 0.2 seconds.
 */
using UnityEngine;

public class AudienceChange : MonoBehaviour
{
	public Material audiencematerial;

	public Material audiencematerial1;

	public Texture audience1;

	public Texture audience2;

	public Texture audience3;

	public Texture audience4;

	private void Start()
	{
		Audience1();
	}

	private void Audience1()
	{
		audiencematerial1.mainTexture = audience3;
		audiencematerial.mainTexture = audience1;
		// Audience1 and Audience2 schedule each other by name, so the loop that Start begins keeps
		// running.
		Invoke("Audience2", 0.2f);
	}

	private void Audience2()
	{
		audiencematerial1.mainTexture = audience4;
		audiencematerial.mainTexture = audience2;
		Invoke("Audience1", 0.2f);
	}
}
