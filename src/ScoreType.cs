/// <summary>
/// Which summary reward a GetPrice label counts up to.
/// </summary>
public enum ScoreType {
	Vinyl,
	RaceReward,
	PerfectShift,
	PerfectStart,
	GoldReward,
	OverAll
}
