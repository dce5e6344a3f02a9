/*
 * Logs the event name followed by space-separated key=value pairs, in the Hashtable's own order.
 */
using System.Collections;
using UnityEngine;

public static class WellalorAnalytics
{
	public static void Report(string eventName, Hashtable eventTable)
	{
		foreach (DictionaryEntry entry in eventTable)
		{
			eventName += " " + entry.Key + "=" + entry.Value;
		}
		Debug.Log(eventName);
	}
}
