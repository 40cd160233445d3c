// Stand-in for UnityEngine.Social and the UnityEngine.SocialPlatforms(.GameCenter) namespaces: a plain signed-in stand-in whose
// score reports are recorded in Social.Reports and answered with success; nothing is sent.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly List<ScoreReport> Reports = new List<ScoreReport>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Reports.Add(new ScoreReport { value = score, leaderboardID = board });
			if (callback != null) callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public sealed class ScoreReport
	{
		public long value;
		public string leaderboardID;
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// GameCenterStart imports this namespace but calls none of its members.
	public class GameCenterPlatform { }
}
