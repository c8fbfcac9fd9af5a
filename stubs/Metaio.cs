// Stand-in for the metaio SDK: instant tracking and loading a tracking configuration. No camera:
// startInstantTracking writes a small configuration file naming the method, and every active
// metaioCallback is told its path in its next frame.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace metaio
{
	public class metaioCallback : MonoBehaviour
	{
		int delivered = -1;

		protected virtual void onInstantTrackingEvent(string filepath) { }

		void Update()
		{
			if (delivered < 0) delivered = MetaioSDKUnity.events.Count;
			while (delivered < MetaioSDKUnity.events.Count && MetaioSDKUnity.events[delivered].Value < Engine.frame)
				onInstantTrackingEvent(MetaioSDKUnity.events[delivered++].Key);
		}
	}

	public static class MetaioSDKUnity
	{
		internal static readonly List<KeyValuePair<string, int>> events = new List<KeyValuePair<string, int>>();

		public static void startInstantTracking(string trackingConfiguration, string outFilepath)
		{
			string folder = Path.Combine(Path.GetTempPath(), "metaio-instant");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, trackingConfiguration + "-" + events.Count + ".xml");
			new XElement("TrackingData", new XAttribute("method", trackingConfiguration)).Save(path);
			events.Add(new KeyValuePair<string, int>(path, Engine.frame));
		}

		// 1 when the file exists and reads as a tracking configuration, 0 otherwise.
		public static int setTrackingConfiguration(string trackingConfig, int readFromFile)
		{
			try { return XElement.Load(trackingConfig).Name == "TrackingData" ? 1 : 0; }
			catch (System.Exception) { return 0; }
		}
	}
}
