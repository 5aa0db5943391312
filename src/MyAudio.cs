/// <summary>
/// The menu sounds, in the order ClickAudio maps to the sound indexes 0-6.
/// </summary>
public enum MyAudio {
	CarEquip,
	CarPurchase,
	Click,
	GoRace,
	Prompt,
	Reward,
	Back
}
