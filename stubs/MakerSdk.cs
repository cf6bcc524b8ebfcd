// Stand-ins for the maker's SDK pieces the scripts call: cross promotion (CrossManager), consent
// (GdprManager), more games (MoreManager) and the safe-area helper (UISafearea). No banner list, no
// consent region check and no more-games list are ever downloaded here: the banner list is read
// from crosslist.txt in the data folder, where the real SDK keeps what it downloads.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CrossManager
{
	public static CrossManager Instance = new CrossManager();

	/// <summary>Downloaded banners (url, package).</summary>
	public List<(string url, string package)> Banners = new List<(string url, string package)>();
	public bool isCrossPush;
	int index;
	bool on = true;

	/// <summary>Reads the banner list, one "&lt;url&gt; &lt;package&gt;" a line; no file, no banners.</summary>
	public CrossManager()
	{
		string path = Path.Combine(Application.persistentDataPath, "crosslist.txt");
		if (!File.Exists(path)) return;
		foreach (string line in File.ReadAllLines(path))
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 2) Banners.Add((w[0], w[1]));
		}
	}

	public bool getCrossOn() { return on && index < Banners.Count; }
	public void setCrossOn(bool value) { on = value; }
	public int getCrossCnt() { return Banners.Count; }
	public int getCrossIndex() { return index; }
	public void setCrossIndex(int value) { index = value; }
	public string getCrossUrl(int i) { return Banners[i].url; }
	public string getCrossPackage(int i) { return Banners[i].package; }
}

public class GdprManager
{
	public static GdprManager Instance = new GdprManager();
	public bool isGdprIpChecking, isGdprPopOn, isGDPROptionBtnOn;
}

public class MoreManager
{
	public static MoreManager Instance = new MoreManager();
	public bool isMoreViewOk() { return false; }
}

public static class UISafearea
{
	public static Vector2 scaledResolution = Vector2.zero;
}
