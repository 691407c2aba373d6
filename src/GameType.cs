/// <summary>
/// Fixed integer codes for kinds of game: MATCH3 is 0, then three more, and HO_ variants 10 to 16.
/// </summary>
public static class GameType
{
	public const int MATCH3 = 0;
	public const int HO = 1;
	public const int SD = 2;
	public const int PUZZLE = 3;
	public const int HO_A = 10;
	public const int HO_AB = 11;
	public const int HO_AC = 12;
	public const int HO_AG = 13;
	public const int HO_AJ = 14;
	public const int HO_AM = 15;
	public const int HO_AS = 16;
}
