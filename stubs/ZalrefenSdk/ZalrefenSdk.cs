// Stand-in of the ad and analytics SDK (ZalrefenSdk): shows no ad and sends nothing; it writes the
// log and keeps what the game asked for, so that a run can read it.
using System;
using System.Collections.Generic;

public class ZalrefenSdk {
	public static readonly ZalrefenSdk Instance = new ZalrefenSdk ();

	/// <summary>Setting: the more-games page.</summary>
	public string moreFunURL = "";
	public bool bannerShown, nativeShown;
	public int sequenceShown;
	public readonly List<string> log = new List<string> ();

	public void LogScreen (string screenName) {
		Write ("Screen: " + screenName);
	}

	public void LogEvent (string category, string action, string label, long value) {
		Write ("Event: " + category + ", " + action + ", " + label + ", " + value);
	}

	void Write (string line) {
		log.Add (line);
		Console.WriteLine (line);
	}

	public void ShowBanner () {
		bannerShown = true;
	}

	public void HideBanner () {
		bannerShown = false;
	}

	public void ShowNative () {
		nativeShown = true;
	}

	public void HideNative () {
		nativeShown = false;
	}

	public void ShowSequence (int sequence) {
		sequenceShown = sequence;
	}

	public string MoreFunURL () {
		return moreFunURL;
	}
}
