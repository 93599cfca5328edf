// Stand-in for the publisher SDK's analytics session events (no analytics here): the game only
// subscribes; the stand-in has no session start or end to report, so nothing raises them.
using System;

public static class SafeAnalytics
{
	public static event Action StartEvent;
	public static event Action EndEvent;
}
