// Stand-in for Vuforia (QCAR): virtual buttons, the image target's tracking events and the
// device orientation. No camera or tracker: the host reports what the camera would see.
using System.Collections.Generic;
using UnityEngine;

public interface IVirtualButtonEventHandler
{
	void OnButtonPressed(VirtualButtonAbstractBehaviour vb);
	void OnButtonReleased(VirtualButtonAbstractBehaviour vb);
}

public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour
{
	public string VirtualButtonName;
	readonly List<IVirtualButtonEventHandler> handlers = new List<IVirtualButtonEventHandler>();

	public void RegisterEventHandler(IVirtualButtonEventHandler eventHandler) { handlers.Add(eventHandler); }

	// The camera sees a finger cover (or leave) the printed button.
	internal void SetCovered(bool covered)
	{
		foreach (IVirtualButtonEventHandler h in handlers.ToArray())
			Engine.Guard(() => { if (covered) h.OnButtonPressed(this); else h.OnButtonReleased(this); });
	}
}

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour { }

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status { NOT_FOUND, DETECTED, TRACKED }

	readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
	Status status = Status.NOT_FOUND;

	public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler) { handlers.Add(trackableEventHandler); }

	internal void SetStatus(Status newStatus)
	{
		Status previous = status;
		status = newStatus;
		foreach (ITrackableEventHandler h in handlers.ToArray()) Engine.Guard(() => h.OnTrackableStateChanged(previous, newStatus));
	}
}

public static class QCARRuntimeUtilities
{
	public static ScreenOrientation ScreenOrientation { get; internal set; }
}
