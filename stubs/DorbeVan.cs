// Stand-in for DorbeVan, the ad-banner plug-in: no ad network is here, so a banner is only recorded with its
// position.
using UnityEngine;

public static class DorbeVan {
	public enum TeldetixAdPostion { right, Bottom, BottomCenter, BottomLeft, TopCenter }

	internal static TeldetixAdPostion? banner;

	public static void ShowAddBanner (TeldetixAdPostion position) {
		banner = position;
		World.Trace ("banner ad at " + position);
	}
}
