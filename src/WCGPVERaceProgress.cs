/// <summary>
/// Tracks a race's star progress: addStar adds a level's earned stars and its maximum stars,
/// updateStar applies a level's change in stars, and getProgress returns current over total, or 0
/// when the total is 0; for example, 5 of 6 stars gives about 0.83.
/// </summary>
public class WCGPVERaceProgress {
	private long									_m_lRaceId;
	public long raceId { get { return _m_lRaceId; } }

	private int										_m_iTotalStar;
	private int										_m_iCurStar;

	public WCGPVERaceProgress(long _raceId) {
		_m_lRaceId = _raceId;
	}

	public void updateStar(int _oldStar, int _newStar) {
		_m_iCurStar += (_newStar - _oldStar);
	}

	public void addStar(int _addCount) {
		_m_iCurStar += _addCount;
		_m_iTotalStar += WCGSingleton<WCGRefCoreMgr>.instance.general.pveLevelMaxStar;
	}

	public float getProgress() {
		if (_m_iTotalStar <= 0) return 0;
		return (float)_m_iCurStar / _m_iTotalStar;
	}
}
