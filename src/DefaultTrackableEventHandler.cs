using UnityEngine;

/// <summary>
/// Keeps whether the image target on this object is detected or tracked, for the distance
/// controllers.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	
	private TrackableBehaviour trackable;
	private bool trackingState = false;
	
	void Start () {
		trackable = GetComponent<TrackableBehaviour>();
		if(trackable){
			trackable.RegisterTrackableEventHandler(this);
		}
	}
	
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus){
		trackingState = (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED);
	}
	
	public bool getTrackingState(){
		return trackingState;
	}
}
