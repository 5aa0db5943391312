/// <summary>
/// Which summary value a GetTime label shows.
/// </summary>
public enum LabelTypes {
	Vinyl,
	RaceReward,
	PerfectShift,
	PerfectStart,
	Gold,
	OverAll,
	TimeDuraction
}
