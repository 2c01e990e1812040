using UnityEngine;

/// <summary>
/// One instance of an audio prefab: its object and the audio source on it, with the volume the
/// prefab gives it, which the player's volume setting scales.
/// </summary>
public class WCGAudioObject
{
    private GameObject _m_goAudio;
    private AudioSource _m_asSource;
    private WCGAudioRefObj _m_rRef;
    private float _m_fBaseVolume;

    public WCGAudioObject(GameObject _audioGo, WCGAudioRefObj _refObj)
    {
        _m_goAudio = _audioGo;
        _m_rRef = _refObj;
        _m_asSource = (null == _audioGo) ? null : _audioGo.GetComponentInChildren<AudioSource>(true);
        _m_fBaseVolume = (null == _m_asSource) ? 1f : _m_asSource.volume;
    }

    public GameObject audioGo { get { return _m_goAudio; } }
    public AudioSource audioSource { get { return _m_asSource; } }
    public WCGAudioRefObj refObj { get { return _m_rRef; } }
    public float baseVolume { get { return _m_fBaseVolume; } }

    public bool isPlaying
    {
        get { return null != _m_asSource && _m_asSource.isPlaying; }
    }

    /// <summary>
    /// Plays from the start under _parent (the root when null) at _pos, at the prefab's volume
    /// times _volumeScale.
    /// </summary>
    public void play(Transform _parent, Vector3 _pos, float _volumeScale)
    {
        if (null == _m_asSource)
        {
            return;
        }

        if (null != _parent)
        {
            _m_goAudio.transform.SetParent(_parent, false);
        }
        _m_goAudio.transform.position = _pos;
        _m_goAudio.SetActive(true);
        setVolumeScale(_volumeScale);
        _m_asSource.Play();
    }

    public void setVolumeScale(float _volumeScale)
    {
        if (null != _m_asSource)
        {
            _m_asSource.volume = _m_fBaseVolume * _volumeScale;
        }
    }

    public void stop()
    {
        if (null != _m_asSource)
        {
            _m_asSource.Stop();
        }
    }
}
