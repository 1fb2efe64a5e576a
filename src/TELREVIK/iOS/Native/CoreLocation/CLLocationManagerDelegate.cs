using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.CoreLocation {
	/// <summary>
	/// Corresponds to the "CLLocationManagerDelegate" protocol.
	/// </summary>
	public partial class CLLocationManagerDelegate : _IosBaseDelegate {
		static CLLocationManagerDelegate() { if (!_PersonalInit._initialized) { } /* Ensure _PersonalInit is invoked */ }

		public CLLocationManagerDelegate() : base(_newHelper, "UP_CLLocationManagerDelegate") { }
		
		/* Events */
		
		/** <summary>
		 * \brief Tells the delegate that authorization has changed for this application.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="status">The authorization status.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didChangeAuthorizationStatus:(CLAuthorizationStatus)status</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLAuthorizationStatus> _locationManager_didChangeAuthorizationStatus__handler_ref;
		private Action<CLLocationManager, CLAuthorizationStatus> _locationManager_didChangeAuthorizationStatus__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didChangeAuthorizationStatus__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didChangeAuthorizationStatus__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate about the state of the specified region.
This method is invoked to report the current state of the specified region, in response to requests for state using the
    `requestStateForRegion:` method.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="state">The state of the specified region (inside or outside).</param>
		 * <param name="region">The region whose state was determined.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didDetermineState:(CLRegionState)state forRegion:(CLRegion *)region</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLRegionState, CLRegion> _locationManager_didDetermineState_forRegion__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didDetermineState_forRegion__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didDetermineState_forRegion__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that the user entered the specified region.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="region">The region that was entered.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didEnterRegion:(CLRegion *)region</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLRegion> _locationManager_didEnterRegion__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didEnterRegion__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didEnterRegion__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that the user left the specified region.
This method is invoked when the user exits the specified region, i.e. has moved from a location inside the region to a location outside of
    the region.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="region">The region that was exited.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didExitRegion:(CLRegion *)region</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLRegion> _locationManager_didExitRegion__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didExitRegion__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didExitRegion__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that the location manager was unable to retrieve a location value.If the location service is unable to retrieve a location right away, it reports an error but
    keeps trying to find the location. Certain errors, however, cannot be corrected—if the user denies use of the location service for your
    application, for example, you should stop the service and notify the user about how to enable location services again. Core Location defines the error values
    `kCLErrorDenied` and `kCLErrorLocationUnknown`, among others. For information about these error values see `CLError`.
		 * </summary>
		 *
		 * <param name="manager">The location manager object that was unable to retrieve the location.</param>
		 * <param name="error">The error object containing the reason the location or heading could not be retrieved.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didFailWithError:(NSError *)error</reference>
		 * </references>
		 */
		private Action<CLLocationManager, NSError> _locationManager_didFailWithError__handler_ref;
		private Action<CLLocationManager, NSError> _locationManager_didFailWithError__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didFailWithError__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that a deferred location update failed.This method is called only when an error occurred while the location manager was deferring location updates. For
    information about specifying a batch update of location data, see the `allowDeferredLocationUpdates` method.
		 * </summary>
		 *
		 * <param name="manager">The location manager that was unable to retrieve data.</param>
		 * <param name="error">An error object containing the error code that indicates why location updates could not be retrieved.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didFinishDeferredUpdatesWithError:(NSError *)error</reference>
		 * </references>
		 */
		private Action<CLLocationManager, NSError> _locationManager_didFinishDeferredUpdatesWithError__handler_ref;
		private Action<CLLocationManager, NSError> _locationManager_didFinishDeferredUpdatesWithError__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didFinishDeferredUpdatesWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didFinishDeferredUpdatesWithError__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that one or more beacons are in range.
		 * </summary>
		 *
		 * <param name="manager">The manager that is providing the update.</param>
		 * <param name="beacons">An array of CLBeacon objects representing the beacons currently in range.</param>
		 * <param name="region">The region that was targeted by the range operation.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didRangeBeacons:(NSArray *)beacons inRegion:(CLBeaconRegion *)region</reference>
		 * </references>
		 */
		private Action<CLLocationManager, object[], CLBeaconRegion> _locationManager_didRangeBeacons_inRegion__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didRangeBeacons_inRegion__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didRangeBeacons_inRegion__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that a new monitoring operation began successfully.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="region">The region being monitored.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didStartMonitoringForRegion:(CLRegion *)region</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLRegion> _locationManager_didStartMonitoringForRegion__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didStartMonitoringForRegion__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didStartMonitoringForRegion__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that the location manager received updated heading information.A heading object reports either magnetic heading or true north heading, depending on the value in the headingOrientation property.
		 * </summary>
		 *
		 * <param name="manager">The manager that is providing the event.</param>
		 * <param name="newHeading">A heading object reporting the updated heading.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didUpdateHeading:(CLHeading *)newHeading</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLHeading> _locationManager_didUpdateHeading__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didUpdateHeading__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didUpdateHeading__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that new location data is available.This method returns the location in an array so that you can easily process updates received while the location manager object was deferring location updates.
     When processing updates, process them in the order in which they are listed in the array.
		 * </summary>
		 *
		 * <param name="manager">The location manager object that generated the update event.</param>
		 * <param name="locations">An array of CLLocation objects containing the location data, in the order in which they occurred. The most recent location update is at the end of the array.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager didUpdateLocations:(NSArray *)locations</reference>
		 * </references>
		 */
		private Action<CLLocationManager, object[]> _locationManager_didUpdateLocations__handler_ref;
		private Action<CLLocationManager, object[]> _locationManager_didUpdateLocations__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_didUpdateLocations__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_didUpdateLocations__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that a region monitoring error occurred.This method lets your app know that there was a problem monitoring the specified region.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="region">The region for which the error occurred. This value may be ``null``.</param>
		 * <param name="error">An error object containing the error code that indicates why monitoring failed.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager monitoringDidFailForRegion:(CLRegion *)region withError:(NSError *)error</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLRegion, NSError> _locationManager_monitoringDidFailForRegion_withError__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_monitoringDidFailForRegion_withError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_monitoringDidFailForRegion_withError__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that a beacon ranging error occurred.This method lets your app know that there was a problem ranging one or more beacons in the specified region.
		 * </summary>
		 *
		 * <param name="manager">The location manager object reporting the event.</param>
		 * <param name="region">The region for which the error occurred. This value may be ``null``.</param>
		 * <param name="error">An error object containing the error code that indicates why ranging failed.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManager:(CLLocationManager *)manager rangingBeaconsDidFailForRegion:(CLBeaconRegion *)region withError:(NSError *)error</reference>
		 * </references>
		 */
		private Action<CLLocationManager, CLBeaconRegion, NSError> _locationManager_rangingBeaconsDidFailForRegion_withError__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManager_rangingBeaconsDidFailForRegion_withError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManager_rangingBeaconsDidFailForRegion_withError__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that location updates were paused.This method is called after a location manager object with its `pausesLocationUpdatesAutomatically` property stops sending
     location events.
		 * </summary>
		 *
		 * <param name="manager">The location manager object that paused updates.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManagerDidPauseLocationUpdates:(CLLocationManager *)manager</reference>
		 * </references>
		 */
		private Action<CLLocationManager> _locationManagerDidPauseLocationUpdates__handler_ref;
		private Action<CLLocationManager> _locationManagerDidPauseLocationUpdates__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManagerDidPauseLocationUpdates__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManagerDidPauseLocationUpdates__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Tells the delegate that location updates will be resumed.
		 * </summary>
		 *
		 * <param name="manager">The location manager object that resumed the updates.</param>
		 * <references>
		 *  <reference language="Objective-C">- (void)locationManagerDidResumeLocationUpdates:(CLLocationManager *)manager</reference>
		 * </references>
		 */
		private Action<CLLocationManager> _locationManagerDidResumeLocationUpdates__handler_ref;
		private Action<CLLocationManager> _locationManagerDidResumeLocationUpdates__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManagerDidResumeLocationUpdates__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManagerDidResumeLocationUpdates__handler_value_callback, value, this));
			}
		}
		
		/** <summary>
		 * \brief Asks the delegate whether the heading calibration alert should be displayed.This method is called when the application’s current heading might be inaccurate. The delegate can return ``true`` if it
    wants Core Location to display an alert to help calibrate the magnetometer.
		 * </summary>
		 *
		 * <param name="manager">The location manager object containing the potentially inaccurate heading.</param>
		 * <references>
		 *  <reference language="Objective-C">- (BOOL)locationManagerShouldDisplayHeadingCalibration:(CLLocationManager *)manager</reference>
		 * </references>
		 */
		private Func<CLLocationManager, bool> _locationManagerShouldDisplayHeadingCalibration__handler_ref;
		private Func<CLLocationManager, bool> _locationManagerShouldDisplayHeadingCalibration__handler {
			set {
				UP_CLLocationManagerDelegate_set__locationManagerShouldDisplayHeadingCalibration__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__locationManagerShouldDisplayHeadingCalibration__handler_value_callback, value, this));
			}
		}

		/********************************* Unmanaged Methods *********************************/
		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didChangeAuthorizationStatus__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didDetermineState_forRegion__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didEnterRegion__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didExitRegion__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didFailWithError__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didFinishDeferredUpdatesWithError__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didRangeBeacons_inRegion__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didStartMonitoringForRegion__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didUpdateHeading__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_didUpdateLocations__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_monitoringDidFailForRegion_withError__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManager_rangingBeaconsDidFailForRegion_withError__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManagerDidPauseLocationUpdates__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManagerDidResumeLocationUpdates__handler(string objUuid, string value);

		[DllImport("__Internal")] protected static extern void UP_CLLocationManagerDelegate_set__locationManagerShouldDisplayHeadingCalibration__handler(string objUuid, string value);

		/** <summary>
		 * Registers with the native delegate each protocol method that a subclass overrides.
		 * </summary>
		 */
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			var thisType = typeof(CLLocationManagerDelegate);
			var methods = new List<string>();
			
			if(new Action<CLLocationManager, CLAuthorizationStatus>(DidChange).Method.DeclaringType != thisType) {
				_locationManager_didChangeAuthorizationStatus__handler_ref = new Action<CLLocationManager, CLAuthorizationStatus>(DidChange);
				_locationManager_didChangeAuthorizationStatus__handler = _locationManager_didChangeAuthorizationStatus__handler_ref;
				methods.Add("locationManager:didChangeAuthorizationStatus:");
			}

			if(new Action<CLLocationManager, CLRegionState, CLRegion>(DidDetermine).Method.DeclaringType != thisType) {
				_locationManager_didDetermineState_forRegion__handler_ref = new Action<CLLocationManager, CLRegionState, CLRegion>(DidDetermine);
				_locationManager_didDetermineState_forRegion__handler = _locationManager_didDetermineState_forRegion__handler_ref;
				methods.Add("locationManager:didDetermineState:forRegion:");
			}

			if(new Action<CLLocationManager, CLRegion>(DidEnter).Method.DeclaringType != thisType) {
				_locationManager_didEnterRegion__handler_ref = new Action<CLLocationManager, CLRegion>(DidEnter);
				_locationManager_didEnterRegion__handler = _locationManager_didEnterRegion__handler_ref;
				methods.Add("locationManager:didEnterRegion:");
			}

			if(new Action<CLLocationManager, CLRegion>(DidExit).Method.DeclaringType != thisType) {
				_locationManager_didExitRegion__handler_ref = new Action<CLLocationManager, CLRegion>(DidExit);
				_locationManager_didExitRegion__handler = _locationManager_didExitRegion__handler_ref;
				methods.Add("locationManager:didExitRegion:");
			}

			if(new Action<CLLocationManager, NSError>(DidFail).Method.DeclaringType != thisType) {
				_locationManager_didFailWithError__handler_ref = new Action<CLLocationManager, NSError>(DidFail);
				_locationManager_didFailWithError__handler = _locationManager_didFailWithError__handler_ref;
				methods.Add("locationManager:didFailWithError:");
			}

			if(new Action<CLLocationManager, NSError>(DidFinishDeferredUpdates).Method.DeclaringType != thisType) {
				_locationManager_didFinishDeferredUpdatesWithError__handler_ref = new Action<CLLocationManager, NSError>(DidFinishDeferredUpdates);
				_locationManager_didFinishDeferredUpdatesWithError__handler = _locationManager_didFinishDeferredUpdatesWithError__handler_ref;
				methods.Add("locationManager:didFinishDeferredUpdatesWithError:");
			}

			if(new Action<CLLocationManager, object[], CLBeaconRegion>(DidRangeBeacons).Method.DeclaringType != thisType) {
				_locationManager_didRangeBeacons_inRegion__handler_ref = new Action<CLLocationManager, object[], CLBeaconRegion>(DidRangeBeacons);
				_locationManager_didRangeBeacons_inRegion__handler = _locationManager_didRangeBeacons_inRegion__handler_ref;
				methods.Add("locationManager:didRangeBeacons:inRegion:");
			}

			if(new Action<CLLocationManager, CLRegion>(DidStartMonitoring).Method.DeclaringType != thisType) {
				_locationManager_didStartMonitoringForRegion__handler_ref = new Action<CLLocationManager, CLRegion>(DidStartMonitoring);
				_locationManager_didStartMonitoringForRegion__handler = _locationManager_didStartMonitoringForRegion__handler_ref;
				methods.Add("locationManager:didStartMonitoringForRegion:");
			}

			if(new Action<CLLocationManager, CLHeading>(DidUpdate).Method.DeclaringType != thisType) {
				_locationManager_didUpdateHeading__handler_ref = new Action<CLLocationManager, CLHeading>(DidUpdate);
				_locationManager_didUpdateHeading__handler = _locationManager_didUpdateHeading__handler_ref;
				methods.Add("locationManager:didUpdateHeading:");
			}

			if(new Action<CLLocationManager, object[]>(DidUpdateLocations).Method.DeclaringType != thisType) {
				_locationManager_didUpdateLocations__handler_ref = new Action<CLLocationManager, object[]>(DidUpdateLocations);
				_locationManager_didUpdateLocations__handler = _locationManager_didUpdateLocations__handler_ref;
				methods.Add("locationManager:didUpdateLocations:");
			}

			if(new Action<CLLocationManager, CLRegion, NSError>(MonitoringDidFail).Method.DeclaringType != thisType) {
				_locationManager_monitoringDidFailForRegion_withError__handler_ref = new Action<CLLocationManager, CLRegion, NSError>(MonitoringDidFail);
				_locationManager_monitoringDidFailForRegion_withError__handler = _locationManager_monitoringDidFailForRegion_withError__handler_ref;
				methods.Add("locationManager:monitoringDidFailForRegion:withError:");
			}

			if(new Action<CLLocationManager, CLBeaconRegion, NSError>(RangingBeaconsDidFail).Method.DeclaringType != thisType) {
				_locationManager_rangingBeaconsDidFailForRegion_withError__handler_ref = new Action<CLLocationManager, CLBeaconRegion, NSError>(RangingBeaconsDidFail);
				_locationManager_rangingBeaconsDidFailForRegion_withError__handler = _locationManager_rangingBeaconsDidFailForRegion_withError__handler_ref;
				methods.Add("locationManager:rangingBeaconsDidFailForRegion:withError:");
			}

			if(new Action<CLLocationManager>(DidPauseLocationUpdates).Method.DeclaringType != thisType) {
				_locationManagerDidPauseLocationUpdates__handler_ref = new Action<CLLocationManager>(DidPauseLocationUpdates);
				_locationManagerDidPauseLocationUpdates__handler = _locationManagerDidPauseLocationUpdates__handler_ref;
				methods.Add("locationManagerDidPauseLocationUpdates:");
			}

			if(new Action<CLLocationManager>(DidResumeLocationUpdates).Method.DeclaringType != thisType) {
				_locationManagerDidResumeLocationUpdates__handler_ref = new Action<CLLocationManager>(DidResumeLocationUpdates);
				_locationManagerDidResumeLocationUpdates__handler = _locationManagerDidResumeLocationUpdates__handler_ref;
				methods.Add("locationManagerDidResumeLocationUpdates:");
			}

			if(new Func<CLLocationManager, bool>(ShouldDisplayHeadingCalibration).Method.DeclaringType != thisType) {
				_locationManagerShouldDisplayHeadingCalibration__handler_ref = new Func<CLLocationManager, bool>(ShouldDisplayHeadingCalibration);
				_locationManagerShouldDisplayHeadingCalibration__handler = _locationManagerShouldDisplayHeadingCalibration__handler_ref;
				methods.Add("locationManagerShouldDisplayHeadingCalibration:");
			}
			
			if(methods.Count > 0)
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(methods));
		}
		/********************************* Overridable Methods *********************************/
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidChange(CLLocationManager manager, CLAuthorizationStatus status) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidDetermine(CLLocationManager manager, CLRegionState state, CLRegion region) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidEnter(CLLocationManager manager, CLRegion region) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidExit(CLLocationManager manager, CLRegion region) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidFail(CLLocationManager manager, NSError error) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidFinishDeferredUpdates(CLLocationManager manager, NSError error) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidRangeBeacons(CLLocationManager manager, object[] beacons, CLBeaconRegion region) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidStartMonitoring(CLLocationManager manager, CLRegion region) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidUpdate(CLLocationManager manager, CLHeading newHeading) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidUpdateLocations(CLLocationManager manager, object[] locations) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void MonitoringDidFail(CLLocationManager manager, CLRegion region, NSError error) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void RangingBeaconsDidFail(CLLocationManager manager, CLBeaconRegion region, NSError error) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidPauseLocationUpdates(CLLocationManager manager) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual void DidResumeLocationUpdates(CLLocationManager manager) { }
		
		/// <summary>Override this and don't call base!</summary>
		public virtual bool ShouldDisplayHeadingCalibration(CLLocationManager manager) { return false; }


		/********************************* Helper Methods *********************************/
		
		private static object _set__locationManager_didChangeAuthorizationStatus__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLAuthorizationStatus>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var status = (CLAuthorizationStatus) Enum.ToObject(typeof(CLAuthorizationStatus), args["status"]);
				_callback(manager, status);
			});
			return null;
		}
		
		private static object _set__locationManager_didDetermineState_forRegion__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLRegionState, CLRegion>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var state = (CLRegionState) Enum.ToObject(typeof(CLRegionState), args["state"]);
				var region = (_ObjectCache._Create(typeof(CLRegion), args["region"] as string) as CLRegion);
				_callback(manager, state, region);
			});
			return null;
		}
		
		private static object _set__locationManager_didEnterRegion__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLRegion>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var region = (_ObjectCache._Create(typeof(CLRegion), args["region"] as string) as CLRegion);
				_callback(manager, region);
			});
			return null;
		}
		
		private static object _set__locationManager_didExitRegion__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLRegion>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var region = (_ObjectCache._Create(typeof(CLRegion), args["region"] as string) as CLRegion);
				_callback(manager, region);
			});
			return null;
		}
		
		private static object _set__locationManager_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, NSError>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var error = (_ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
				_callback(manager, error);
			});
			return null;
		}
		
		private static object _set__locationManager_didFinishDeferredUpdatesWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, NSError>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var error = (_ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
				_callback(manager, error);
			});
			return null;
		}
		
		private static object _set__locationManager_didRangeBeacons_inRegion__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, object[], CLBeaconRegion>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var beacons = _Serializer._Deserialize(args["beacons"]) as object[];
				var region = (_ObjectCache._Create(typeof(CLBeaconRegion), args["region"] as string) as CLBeaconRegion);
				_callback(manager, beacons, region);
			});
			return null;
		}
		
		private static object _set__locationManager_didStartMonitoringForRegion__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLRegion>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var region = (_ObjectCache._Create(typeof(CLRegion), args["region"] as string) as CLRegion);
				_callback(manager, region);
			});
			return null;
		}
		
		private static object _set__locationManager_didUpdateHeading__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLHeading>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var newHeading = (_ObjectCache._Create(typeof(CLHeading), args["newHeading"] as string) as CLHeading);
				_callback(manager, newHeading);
			});
			return null;
		}
		
		private static object _set__locationManager_didUpdateLocations__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, object[]>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var locations = _Serializer._Deserialize(args["locations"]) as object[];
				_callback(manager, locations);
			});
			return null;
		}
		
		private static object _set__locationManager_monitoringDidFailForRegion_withError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLRegion, NSError>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var region = (_ObjectCache._Create(typeof(CLRegion), args["region"] as string) as CLRegion);
				var error = (_ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
				_callback(manager, region, error);
			});
			return null;
		}
		
		private static object _set__locationManager_rangingBeaconsDidFailForRegion_withError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager, CLBeaconRegion, NSError>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				var region = (_ObjectCache._Create(typeof(CLBeaconRegion), args["region"] as string) as CLBeaconRegion);
				var error = (_ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
				_callback(manager, region, error);
			});
			return null;
		}
		
		private static object _set__locationManagerDidPauseLocationUpdates__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				_callback(manager);
			});
			return null;
		}
		
		private static object _set__locationManagerDidResumeLocationUpdates__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<CLLocationManager>;
				var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
				_callback(manager);
			});
			return null;
		}
		
		private static object _set__locationManagerShouldDisplayHeadingCalibration__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var _callback = _callbackGeneric as Func<CLLocationManager, bool>;
			var manager = (_ObjectCache._Create(typeof(CLLocationManager), args["manager"] as string) as CLLocationManager);
			return _Serializer._Serialize(_callback(manager));
		}
	}
}
