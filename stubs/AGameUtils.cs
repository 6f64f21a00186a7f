// Stand-in for the publisher's analytics and link helper (not the helper): each call prints itself.
using System;

public static class AGameUtils
{
	public static void initAnalytics () => Console.WriteLine ("AGameUtils.initAnalytics");
	public static void moreAppsLink () => Console.WriteLine ("AGameUtils.moreAppsLink");
	public static void rateUsLink () => Console.WriteLine ("AGameUtils.rateUsLink");
	public static void SendFeedbackMail () => Console.WriteLine ("AGameUtils.SendFeedbackMail");
}
