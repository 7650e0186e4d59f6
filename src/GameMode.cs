/// <summary>
/// Three modes; by declaration order CareerMode is 0, FreeMode 1 and HTP 2.
/// </summary>
public enum GameMode
{
	CareerMode,
	FreeMode,
	HTP
}
