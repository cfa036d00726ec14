using UnityEngine;

/// <summary>
/// One AudioSource per sound. Sound on/off is kept in PlayerPrefs "SoundChecKey": 0 (or unset)
/// means on, 1 means off, like TutorialChecKey.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioSource _bgMusic;
	public AudioSource _bikeNormal;
	public AudioSource _bikeBoost;
	public AudioSource _policeChase;
	public AudioSource _vehicleCross;
	public AudioSource _playerFall;
	public AudioSource _gameOver;
	// Picked by GameOverSoundRun's index: 1 crash, 2 busted.
	public AudioClip[] _gameOverClips;
	public AudioSource _doubbleScorePower;
	public AudioSource _magnetPower;
	public AudioSource _highScore;
	public AudioSource _coins;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		SetLoop(_bgMusic);
		SetLoop(_bikeNormal);
		SetLoop(_bikeBoost);
		SetLoop(_policeChase);
		MuteAll(PlayerPrefs.GetInt("SoundChecKey") == 1);
		BGMusicPlay();
	}

	public bool setSoundStatus
	{
		set
		{
			PlayerPrefs.SetInt("SoundChecKey", value ? 0 : 1);
			MuteAll(!value);
		}
	}

	public void BGMusicPlay()
	{
		PlayLoop(_bgMusic);
	}

	// Called every frame while riding without boost; only switches the engine sound over.
	public void NorMalBikeRun()
	{
		Stop(_bikeBoost);
		PlayLoop(_bikeNormal);
	}

	public void BoostBikeRun()
	{
		Stop(_bikeNormal);
		PlayLoop(_bikeBoost);
	}

	public void BikeStop()
	{
		Stop(_bikeNormal);
		Stop(_bikeBoost);
	}

	// Called every frame while the police car is in range.
	public void PoliceChessRun()
	{
		PlayLoop(_policeChase);
	}

	public void PoliceChessRunStop()
	{
		Stop(_policeChase);
	}

	// The ride is over: engine, siren and music stop (music restarts when the revive screen exits).
	public void GameOverSoundRun(int index)
	{
		BikeStop();
		Stop(_policeChase);
		Stop(_bgMusic);
		if(_gameOver != null && _gameOverClips != null && index >= 0 && index < _gameOverClips.Length)
		{
			_gameOver.clip = _gameOverClips[index];
			_gameOver.Play();
		}
	}

	public void GameOverPlayerFall()
	{
		Play(_playerFall);
	}

	public void VehicleCrossClipRun()
	{
		Play(_vehicleCross);
	}

	public void CollectDoubbleScorePowerSound()
	{
		Play(_doubbleScorePower);
	}

	public void CollecMagnetPowerPlaySound()
	{
		Play(_magnetPower);
	}

	public void HighScorePlaySound()
	{
		Play(_highScore);
	}

	public void CollecCoinsPlaySound()
	{
		Play(_coins);
	}

	void Play(AudioSource source)
	{
		if(source != null)
			source.Play();
	}

	void PlayLoop(AudioSource source)
	{
		if(source != null && !source.isPlaying)
			source.Play();
	}

	void Stop(AudioSource source)
	{
		if(source != null && source.isPlaying)
			source.Stop();
	}

	void SetLoop(AudioSource source)
	{
		if(source != null)
			source.loop = true;
	}

	void MuteAll(bool bMute)
	{
		AudioSource[] lstSource = { _bgMusic, _bikeNormal, _bikeBoost, _policeChase, _vehicleCross, _playerFall,
			_gameOver, _doubbleScorePower, _magnetPower, _highScore, _coins };
		for(int i = 0; i < lstSource.Length; i++)
			if(lstSource[i] != null)
				lstSource[i].mute = bMute;
	}
}
