/*
 * Hands one of two static store addresses to Application.OpenURL; each method reads its field when
 * called, so reassigning a field changes where later calls go.
 */
using UnityEngine;

/// <summary>
/// Opens the game's store pages.
/// </summary>
public static class AGameUtils
{
	public static string rateUsUrl = "market://details?id=com.company.policegame";
	public static string moreAppsUrl = "market://search?q=pub:Company";

	public static void rateUsLink()
	{
		Application.OpenURL(rateUsUrl);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL(moreAppsUrl);
	}
}
