using UnityEngine;

/// <summary>
/// The sound of the engine dying when the car is stuck in water; played once per run.
/// </summary>
public class DataEngineStopSound : MonoBehaviour
{
	public static DataEngineStopSound obj;

	public AudioSource audioSource;
	private bool played;

	void Awake()
	{
		obj = this;
	}

	/// <summary>
	/// TriggerFloatingInteraction calls this every frame once the engine is stopped, so only the
	/// first call plays.
	/// </summary>
	public void Play()
	{
		if (!played)
		{
			played = true;
			audioSource.Play();
		}
	}
}
