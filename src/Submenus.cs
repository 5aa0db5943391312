/// <summary>
/// Which race sub-menu a panel serves.
/// </summary>
public enum Submenus {
	RaceSelect
}
