// Stand-in for the share plug-in, which hands a text to the phone's share sheet: there is no phone
// here, so it prints what it was asked to share.
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("SocialNetworks.ShareURL " + title + " " + url);
	}
}
