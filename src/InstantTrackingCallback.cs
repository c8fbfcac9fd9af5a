/*
 * Logs each instant tracking event, disables GUI controls, and loads the reported file as the
 * tracking configuration when the path is non-empty.
 */
using metaio;
using UnityEngine;


public class InstantTrackingCallback : metaioCallback
{
	protected override void onInstantTrackingEvent(string filepath)
	{
		Debug.Log("onInstantTrackingEvent: " + filepath);
		GUI.enabled = false;
		
		if (filepath.Length > 0)
		{
			// load returned instant tracking configuration
			int success = MetaioSDKUnity.setTrackingConfiguration(filepath, 1);
			Debug.Log("onInstantTrackingEvent: instant tracking configuration loaded: " + success);
		}
	}
}
