/// <summary>
/// Platform codes with explicit values: PC 1, WebPlayer 3, iOS 5.
/// </summary>
public enum OurPlatform
{
	PC = 1,
	WebPlayer = 3,
	iOS = 5
}
