// Stand-in for the community helper Platforms: the device class worked out from the screen resolution (either orientation):
// about 4:3 is an iPad (iPadRetina when the long side is 2048 or more), about 16:9 or longer an iPhone5, anything between an iPhone.
using UnityEngine;

public enum Platform { iPhone, iPhone5, iPad, iPadRetina }

public static class Platforms
{
	public static Platform platform
	{
		get
		{
			int longSide = Mathf.Max(Screen.width, Screen.height);
			int shortSide = Mathf.Min(Screen.width, Screen.height);
			if (shortSide <= 0) return Platform.iPhone;
			float aspect = (float)longSide / shortSide;
			if (aspect < 1.42f) return longSide >= 2048 ? Platform.iPadRetina : Platform.iPad;
			if (aspect >= 1.64f) return Platform.iPhone5;
			return Platform.iPhone;
		}
	}
}
