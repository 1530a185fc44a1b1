using System;

public enum AdNetwork
{
	ADMOBINTERSTITIAL,
	ADMOBHOUSEINTERSTITIAL,
	SABLOINTERSTITIAL,
	ADMOBREWARDEDVIDEO,
	UnityVideo,
	UnityRewardedVideo
}

// The networks that ZalrefenSdk.ShowSequence plays in turn, and those it falls back on.
[Serializable]
public class AdSequence
{
	public AdNetwork[] adSequence;
	public AdNetwork failOver;
	public AdNetwork failOver2;
	public bool skipFirst;
	public int Count;

	bool wasRead;

	// True on its first read only.
	public bool IsFirst
	{
		get
		{
			bool first = !wasRead;
			wasRead = true;
			return first;
		}
	}
}
