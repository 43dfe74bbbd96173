// Stand-in for the Unity ad service, not the service: Show plays no ad and tells it on the console.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Console.WriteLine("Advertisement.Show: no ad is played by the stand-in");
	}
}
