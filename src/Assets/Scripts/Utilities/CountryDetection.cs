/*
 * Holds the current region's two-letter code and English name, read at creation, and loads flag
 * textures from Flags by code.
 */
using UnityEngine;
using System.Globalization;

public class CountryDetection {

	public static CountryDetection Instance = new CountryDetection();

	public string countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
	public string countryName = RegionInfo.CurrentRegion.EnglishName;

	public Texture2D LoadFlag(string code) {
		return (Texture2D)Resources.Load("Flags/" + code, typeof(Texture2D));
	}
}
