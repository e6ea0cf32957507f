// Stand-in for the GameAnalytics Unity SDK: GA.API.Design.NewEvent records each design event
// in GA.Events instead of sending it.
using System.Collections.Generic;

public static class GA
{
	public class DesignEvent
	{
		public string Name { get; private set; }
		public float Value { get; private set; }

		public DesignEvent(string name, float value)
		{
			Name = name;
			Value = value;
		}
	}

	public static readonly GA_API API = new GA_API();

	// Every design event sent, oldest first.
	public static readonly List<DesignEvent> Events = new List<DesignEvent>();
}

public class GA_API
{
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName, float eventValue)
	{
		GA.Events.Add(new GA.DesignEvent(eventName, eventValue));
	}
}
