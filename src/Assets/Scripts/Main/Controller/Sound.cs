using UnityEngine;

/// <summary>
/// Звуки игры через один объект, сохраняемый между сценами
/// </summary>
public class Sound : MonoBehaviour
{
	// звуки по SoundBase
	public AudioClip[] clips;

	private AudioSource source;

	private static Sound _this;

	private void Awake()
	{
		_this = this;
		source = gameObject.AddComponent<AudioSource>();
	}
	private void OnDestroy()
	{
		_this = null;
	}

	public static void Play(AudioClip clip)
	{
		Play(clip, 1f);
	}
	// один звук из списка наугад
	public static void Play(AudioClip[] list)
	{
		if (list != null && list.Length > 0)
			Play(list[Random.Range(0, list.Length)]);
	}
	public static void Play(AudioClip clip, float volume)
	{
		if (_this != null && clip != null)
			_this.source.PlayOneShot(clip, volume);
	}
	public static void Play(SoundBase s)
	{
		if (_this != null)
			Play(_this.clips[(int)s]);
	}
}
