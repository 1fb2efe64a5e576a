/*
 * Declares private fields in CLLocationManagerDelegate that hold one Action each for the optional
 * callbacks: region state, entering, exiting, start of monitoring, monitoring failure, beacon
 * ranging and its failure, and heading updates. Each Action's parameters follow its callback, with
 * the manager first. Ranged beacons arrive as object[].
 */
using System;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreLocation {
	public partial class CLLocationManagerDelegate {
		private Action<CLLocationManager, CLRegionState, CLRegion> _locationManager_didDetermineState_forRegion__handler_ref;
		private Action<CLLocationManager, CLRegion> _locationManager_didEnterRegion__handler_ref;
		private Action<CLLocationManager, CLRegion> _locationManager_didExitRegion__handler_ref;
		private Action<CLLocationManager, object[], CLBeaconRegion> _locationManager_didRangeBeacons_inRegion__handler_ref;
		private Action<CLLocationManager, CLRegion> _locationManager_didStartMonitoringForRegion__handler_ref;
		private Action<CLLocationManager, CLHeading> _locationManager_didUpdateHeading__handler_ref;
		private Action<CLLocationManager, CLRegion, NSError> _locationManager_monitoringDidFailForRegion_withError__handler_ref;
		private Action<CLLocationManager, CLBeaconRegion, NSError> _locationManager_rangingBeaconsDidFailForRegion_withError__handler_ref;
	}
}
