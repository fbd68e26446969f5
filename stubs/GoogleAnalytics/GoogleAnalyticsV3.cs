// Stand-in for the Google Analytics plug-in for Unity (an outside service, not on this machine):
// an event is built as the plug-in's builder would take it, and LogEvent logs it instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(EventHitBuilder builder)
	{
		Debug.Log("Analytics event " + builder.category + " /" + builder.action + " / " + builder.value);
	}
}

public class EventHitBuilder
{
	internal string category;
	internal string action;
	internal long value;

	public EventHitBuilder SetEventCategory(string category) { this.category = category; return this; }
	public EventHitBuilder SetEventAction(string action) { this.action = action; return this; }
	public EventHitBuilder SetEventValue(long value) { this.value = value; return this; }
}
