using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

//Класс воспроизведения трека
public class PlayList : MonoBehaviour
{
	/// <summary>
	/// Plays a shuffled playlist in a loop, volume from prefs and last track saved per level.
	/// </summary>
	bool isApplicationPause;
	//ссылка на компонент с треками игрового меню
	public AudioVolume audioVolume ;
	//ключ из  ObscuredPrefs
	string key;
	//в качестве ключа используем текущий уровень
	int idLevel;
	// громкость текущего трека
	float volumeAudio;
	//последний воспроизведённый трек
	string lastTrackName;
	//флаг игнора течки паузы
	bool ignorePauseForSource = true;
	public	enum SoundType
	{
		MenuMusic,
		GameMusic
	}
	//тип фонового звука
	public SoundType soundType;
	//используется для контроля первого запуска альбома
	public static bool firstStart = true;
	//ссылка на объект
	public static PlayList obj;

	//последний используемый ID трека
	int lastTrackId;
	//все используемые аудиоплэйлисты
	public	AudioClip[] audioClip;
	//текущий аудио ресурс
	public	AudioSource currentSource;


	void Awake ()
	{
		obj = this;

	}

	public	void OnApplicationPause (bool pauseStatus)
	{
		isApplicationPause = pauseStatus;
	}

	void Start ()
	{
		if (audioVolume == null)
			audioVolume = ReferenceSliderMusicVolume.obj.sliderMusicVolume.GetComponent<AudioVolume> ();
		if (soundType == SoundType.GameMusic) {
			audioVolume.onChangeVolumeGameMusic += OnChangeVolumeGameMusic;
			key = "GameMenuMusic";
			// Game music remembers the last track per level; menu music uses -1.
			idLevel = ObscuredPrefs.GetInt ("IdLevel");
		}
		else {
			audioVolume.onChangeVolumeMenuMusic += OnChangeVolumeMenuMusic;
			key = "MainMenuMusic";
			idLevel = -1;
		}
		// Read before shuffling; the loop below looks for the first clip with a different name.
		lastTrackName = ObscuredPrefs.GetString (key + idLevel);
		MixTrack ();

		// Zero stays when every clip has the last played name, so the first clip plays.
		lastTrackId = 0;


		for (int i = 0; i < audioClip.Length; i++) {
			if (audioClip [i].name != lastTrackName) {
				lastTrackId = i;
				break;
			}
		}

		//если этот трэк в первый раз то устанавливаем громкость звука из PlayerPrefs
		if (firstStart) {
			volumeAudio = ObscuredPrefs.GetFloat (key);
			firstStart = false;
		}

		NextTrack (lastTrackId);
		// Points to the track after the one just started.
		lastTrackId++;
	}

	//перемешивает весь используемый аудиоплэйлист
	void MixTrack ()
	{
		// Swaps each slot with a random one; audioClip is reordered in place.
		for (int i = 0; i < audioClip.Length; i++) {
			int randIndex = UnityEngine.Random.Range (0, audioClip.Length);
			var temp = audioClip [i];
			audioClip [i] = audioClip [randIndex];
			audioClip [randIndex] = temp;
		}

	}

	void Update ()
	{
		// Paused apps report not playing, so without the pause check every resume would skip a
		// track.
		if (currentSource != null && !currentSource.isPlaying && !isApplicationPause) {
			// Past the end it wraps to 0, so the playlist loops.
			if (lastTrackId <= audioClip.Length - 1) {
				NextTrack (lastTrackId);
				lastTrackId++;
			}
			else {
				lastTrackId = 0;
				NextTrack (lastTrackId);
				lastTrackId++;
			}
		}
	}

	/// <summary>
	/// Ignored until a source exists; a later NextTrack reads the saved volume anyway.
	/// </summary>
	public void OnChangeVolumeGameMusic (float currentValue)
	{
		if (currentSource != null) {
			currentSource.volume = currentValue;
			volumeAudio = currentValue;
		}
	}

	public void OnChangeVolumeMenuMusic (float currentValue)
	{
		if (currentSource != null) {
			currentSource.volume = currentValue;
			volumeAudio = currentValue;
		}
	}

	//запускаем трэк с индексом i
	public void NextTrack (int i)
	{

		// Stops the old clip before switching so two never overlap.
		if (currentSource != null) {
			//выключаем предыдущий
			currentSource.Stop ();
			currentSource.SetScheduledStartTime (0);
		}
		//если трэк существует
		if (audioClip [i] != null) {
			//устанавливаем громкость звука из PlayerPrefs
			volumeAudio = ObscuredPrefs.GetFloat (key);
			currentSource.clip = audioClip [i];
			currentSource.Play ();
			// Clip name stored per level so the next start can skip it.
			ObscuredPrefs.SetString (key + idLevel, currentSource.clip.name);
			lastTrackName = currentSource.clip.name;

			currentSource.volume = volumeAudio;
			// Music keeps playing while the listener is paused.
			currentSource.ignoreListenerPause = ignorePauseForSource;
		}
	}

}
