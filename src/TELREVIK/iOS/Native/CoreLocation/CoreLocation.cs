/*
 * Managed wrappers for CoreLocation objects that live on the native iOS side. Each wrapper holds a
 * string identifier, and every property read, setter and method call is a P/Invoke into
 * "__Internal" that passes that identifier, with coordinates returned as serialized strings that
 * _Serializer turns back into structs. Native delegate callbacks reach C# through a private
 * CLLocationManagerDelegate subclass, which wraps each callback's arguments in an EventArgs object
 * and invokes the matching handler field. Subscribing to DidUpdateLocations is what installs that
 * delegate on the manager, so the subscription has to happen before StartUpdatingLocation for
 * early fixes to reach managed code.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.ObjC;
using TELREVIK.iOS.Native.OpenGLES;

namespace TELREVIK.iOS.Native.CoreLocation {
    // Constants
    public partial class CLLocation : NSObject
    {
        /// <summary>
        /// The positive values are distances in meters meant for desiredAccuracy; the two negative
        /// values are markers rather than distances, so code comparing accuracies numerically must
        /// treat them apart.
        /// </summary>
        public const double kCLLocationAccuracyKilometer = 1000.0;
        public const double kCLLocationAccuracyNearestTenMeters = 10.0;
        public const double kCLLocationAccuracyHundredMeters = 100.0;
        public const double kCLLocationAccuracyBest = -1.0;
        public const double kCLLocationAccuracyThreeKilometers = 3000.0;
        public const double kCLLocationAccuracyBestForNavigation = -2.0;
        /// <summary>
        /// Intended for the distanceFilter setter; its negative value is a marker, not a distance.
        /// </summary>
        public const double kCLDistanceFilterNone = -1.0;
        
    }
    // Constants, Function Pointers
    public struct CLLocationCoordinate2D
    {
        // Properties
        public double latitude;
        /// <summary>
        /// Public mutable fields on a value type, so every assignment or pass by value copies both
        /// numbers, and changing a copy does not affect the original.
        /// </summary>
        public double longitude;
        // Constructors
        public CLLocationCoordinate2D(double latitude = 0, double longitude = 0)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }
        // Methods
        public override string ToString()
        {
            return string.Format("(latitude:{0}, longitude:{1})", latitude, longitude);
        }
        public override int GetHashCode()
        {
            // Shift binds tighter than XOR, so this is the latitude hash XOR the longitude hash
            // shifted left by two bits; the shift keeps swapped pairs such as (1,2) and (2,1) from
            // always colliding, while the shift by zero changes nothing.
            return latitude.GetHashCode() << 0 ^
                longitude.GetHashCode() << 2;
        }
        public override bool Equals(object other)
        {
            // Null, or a boxed value of any other type, fails the pattern test and compares
            // unequal instead of throwing on the cast below.
            if (!(other is CLLocationCoordinate2D))
            {
                return false;
            }
            var typedOther = (CLLocationCoordinate2D)other;
            // double.Equals, unlike ==, treats NaN as equal to NaN, which keeps Equals consistent
            // with GetHashCode for coordinates holding NaN.
            return latitude.Equals(typedOther.latitude) &&
                longitude.Equals(typedOther.longitude);
        }
    }
    public partial class CLLocationManager : NSObject
    {
        // Constants
        public const double CLLocationDistanceMax = double.MaxValue;
        /// <summary>
        /// Both limits equal double.MaxValue, the largest finite double.
        /// </summary>
        public const double CLTimeIntervalMax = double.MaxValue;
        // Events
        public event System.EventHandler<DidUpdateLocationsEventArgs> DidUpdateLocations
        {
            // Each subscription creates the private delegate only once, then makes sure the native
            // manager points at it before adding the handler, so all subscribers share one
            // delegate object.
            add {
                if (_Delegate == null)
                {
                    _Delegate = new _CLLocationManagerDelegate();
                }
                // If not using the local _Delegate, change it.
                if (Delegate != _Delegate)
                {
                    // Assigning here replaces any delegate set earlier through the Delegate
                    // property, so a caller's own delegate stops getting callbacks once this event
                    // has a subscriber.
                    Delegate = _Delegate;
                }
                // Set the event handler.
                _Delegate._DidUpdateLocationsHandlers += value;
            }
            // Removal only detaches the handler; the private delegate stays installed on the
            // native manager even after the last handler is gone, and removing before any add does
            // nothing.
            remove {
                if (_Delegate != null)
                {
                    _Delegate._DidUpdateLocationsHandlers -= value;
                }
            }
        }
        /// <summary>
        /// Null until the first DidUpdateLocations subscription; afterwards it is reused for the
        /// life of the manager.
        /// </summary>
        private _CLLocationManagerDelegate _Delegate;
        /// <summary>
        /// Each override checks its handler field and, if set, invokes it with the manager as
        /// sender; with no handler the callback is simply dropped.
        /// </summary>
        internal class _CLLocationManagerDelegate : CLLocationManagerDelegate
        {
            // Events
            internal System.EventHandler<DidChangeEventArgs> _DidChangeHandlers;
            internal System.EventHandler<DidDetermineEventArgs> _DidDetermineHandlers;
            internal System.EventHandler<DidEnterEventArgs> _DidEnterHandlers;
            internal System.EventHandler<DidExitEventArgs> _DidExitHandlers;
            internal System.EventHandler<DidFailEventArgs> _DidFailHandlers;
            internal System.EventHandler<DidFinishDeferredUpdatesEventArgs> _DidFinishDeferredUpdatesHandlers;
            internal System.EventHandler<DidRangeBeaconsEventArgs> _DidRangeBeaconsHandlers;
            internal System.EventHandler<DidStartMonitoringEventArgs> _DidStartMonitoringHandlers;
            internal System.EventHandler<DidUpdateEventArgs> _DidUpdateHandlers;
            internal System.EventHandler<DidUpdateLocationsEventArgs> _DidUpdateLocationsHandlers;
            internal System.EventHandler<MonitoringDidFailEventArgs> _MonitoringDidFailHandlers;
            internal System.EventHandler<RangingBeaconsDidFailEventArgs> _RangingBeaconsDidFailHandlers;
            internal System.EventHandler<System.EventArgs> _DidPauseLocationUpdatesHandlers;
            internal System.EventHandler<System.EventArgs> _DidResumeLocationUpdatesHandlers;
            /// <summary>
            /// A single Func rather than a multicast event, because the callback needs a yes/no
            /// answer; only one handler's answer can be used.
            /// </summary>
            internal System.Func<CLLocationManager, bool> _ShouldDisplayHeadingCalibrationHandler;
            // Overrides
            public override void DidChange (CLLocationManager manager, CLAuthorizationStatus status)
            {
                if (_DidChangeHandlers != null)
                {
                    // A new EventArgs object is built per callback, so handlers never share
                    // argument instances across notifications.
                    _DidChangeHandlers(manager, new DidChangeEventArgs(status));
                }
            }
            public override void DidDetermine (CLLocationManager manager, CLRegionState state, CLRegion region)
            {
                if (_DidDetermineHandlers != null)
                {
                    _DidDetermineHandlers(manager, new DidDetermineEventArgs(state, region));
                }
            }
            public override void DidEnter (CLLocationManager manager, CLRegion region)
            {
                if (_DidEnterHandlers != null)
                {
                    _DidEnterHandlers(manager, new DidEnterEventArgs(region));
                }
            }
            public override void DidExit (CLLocationManager manager, CLRegion region)
            {
                if (_DidExitHandlers != null)
                {
                    _DidExitHandlers(manager, new DidExitEventArgs(region));
                }
            }
            public override void DidFail (CLLocationManager manager, NSError error)
            {
                if (_DidFailHandlers != null)
                {
                    _DidFailHandlers(manager, new DidFailEventArgs(error));
                }
            }
            public override void DidFinishDeferredUpdates (CLLocationManager manager, NSError error)
            {
                if (_DidFinishDeferredUpdatesHandlers != null)
                {
                    _DidFinishDeferredUpdatesHandlers(manager, new DidFinishDeferredUpdatesEventArgs(error));
                }
            }
            /// <summary>
            /// The beacons array is passed through as received, with no copy or element type check.
            /// </summary>
            public override void DidRangeBeacons (CLLocationManager manager, object[] beacons, CLBeaconRegion region)
            {
                if (_DidRangeBeaconsHandlers != null)
                {
                    _DidRangeBeaconsHandlers(manager, new DidRangeBeaconsEventArgs(beacons, region));
                }
            }
            public override void DidStartMonitoring (CLLocationManager manager, CLRegion region)
            {
                if (_DidStartMonitoringHandlers != null)
                {
                    _DidStartMonitoringHandlers(manager, new DidStartMonitoringEventArgs(region));
                }
            }
            public override void DidUpdate (CLLocationManager manager, CLHeading newHeading)
            {
                if (_DidUpdateHandlers != null)
                {
                    _DidUpdateHandlers(manager, new DidUpdateEventArgs(newHeading));
                }
            }
            /// <summary>
            /// Handlers receive the same object[] the native bridge delivered; elements are not
            /// converted here, so callers cast them themselves.
            /// </summary>
            public override void DidUpdateLocations (CLLocationManager manager, object[] locations)
            {
                if (_DidUpdateLocationsHandlers != null)
                {
                    _DidUpdateLocationsHandlers(manager, new DidUpdateLocationsEventArgs(locations));
                }
            }
            public override void MonitoringDidFail (CLLocationManager manager, CLRegion region, NSError error)
            {
                if (_MonitoringDidFailHandlers != null)
                {
                    _MonitoringDidFailHandlers(manager, new MonitoringDidFailEventArgs(region, error));
                }
            }
            public override void RangingBeaconsDidFail (CLLocationManager manager, CLBeaconRegion region, NSError error)
            {
                if (_RangingBeaconsDidFailHandlers != null)
                {
                    _RangingBeaconsDidFailHandlers(manager, new RangingBeaconsDidFailEventArgs(region, error));
                }
            }
            public override void DidPauseLocationUpdates (CLLocationManager manager)
            {
                if (_DidPauseLocationUpdatesHandlers != null)
                {
                    // These callbacks carry no data, so the shared EventArgs.Empty instance is
                    // used instead of allocating.
                    _DidPauseLocationUpdatesHandlers(manager, System.EventArgs.Empty);
                }
            }
            public override void DidResumeLocationUpdates (CLLocationManager manager)
            {
                if (_DidResumeLocationUpdatesHandlers != null)
                {
                    _DidResumeLocationUpdatesHandlers(manager, System.EventArgs.Empty);
                }
            }
            /// <summary>
            /// Defaults to false when no handler is set, so calibration is not requested unless a
            /// handler asks for it.
            /// </summary>
            public override bool ShouldDisplayHeadingCalibration (CLLocationManager manager)
            {
                if (_ShouldDisplayHeadingCalibrationHandler != null)
                {
                    return _ShouldDisplayHeadingCalibrationHandler(manager);
                }
                return false;
            }
        }
        // Event Args
        public class DidChangeEventArgs : System.EventArgs
        {
            /// <summary>
            /// Readonly fields make each EventArgs immutable once built by the delegate.
            /// </summary>
            public readonly CLAuthorizationStatus status;
            public DidChangeEventArgs(CLAuthorizationStatus status)
            {
                this.status = status;
            }
        }
        public partial class DidDetermineEventArgs : System.EventArgs
        {
            public readonly CLRegionState state;
            /// <summary>
            /// Stores the region alongside the state so handlers can tell which region the state
            /// refers to.
            /// </summary>
            public DidDetermineEventArgs(CLRegionState state, CLRegion region)
            {
                this.state = state;
                this.region = region;
            }
        }
        public partial class DidEnterEventArgs : System.EventArgs
        {
            public DidEnterEventArgs(CLRegion region)
            {
                this.region = region;
            }
        }
        public partial class DidExitEventArgs : System.EventArgs
        {
            public DidExitEventArgs(CLRegion region)
            {
                this.region = region;
            }
        }
        public class DidFailEventArgs : System.EventArgs
        {
            public readonly NSError error;
            public DidFailEventArgs(NSError error)
            {
                this.error = error;
            }
        }
        public class DidFinishDeferredUpdatesEventArgs : System.EventArgs
        {
            public readonly NSError error;
            public DidFinishDeferredUpdatesEventArgs(NSError error)
            {
                this.error = error;
            }
        }
        public partial class DidRangeBeaconsEventArgs : System.EventArgs
        {
            /// <summary>
            /// Same array reference the delegate received, so changes a handler makes to it are
            /// seen by later handlers of the same callback.
            /// </summary>
            public readonly object[] beacons;
            public DidRangeBeaconsEventArgs(object[] beacons, CLBeaconRegion region)
            {
                this.beacons = beacons;
                this.region = region;
            }
        }
        public partial class DidStartMonitoringEventArgs : System.EventArgs
        {
            public DidStartMonitoringEventArgs(CLRegion region)
            {
                this.region = region;
            }
        }
        public partial class DidUpdateEventArgs : System.EventArgs
        {
            public DidUpdateEventArgs(CLHeading newHeading)
            {
                this.newHeading = newHeading;
            }
        }
        public class DidUpdateLocationsEventArgs : System.EventArgs
        {
            /// <summary>
            /// Holds the location objects exactly as passed to DidUpdateLocations.
            /// </summary>
            public readonly object[] locations;
            public DidUpdateLocationsEventArgs(object[] locations)
            {
                this.locations = locations;
            }
        }
        public partial class MonitoringDidFailEventArgs : System.EventArgs
        {
            public readonly NSError error;
            /// <summary>
            /// Carries both the region that failed and the native error describing why.
            /// </summary>
            public MonitoringDidFailEventArgs(CLRegion region, NSError error)
            {
                this.region = region;
                this.error = error;
            }
        }
        public partial class RangingBeaconsDidFailEventArgs : System.EventArgs
        {
            public readonly NSError error;
            public RangingBeaconsDidFailEventArgs(CLBeaconRegion region, NSError error)
            {
                this.region = region;
                this.error = error;
            }
        }
    }
    // Constructors, Methods, Properties
    public partial class CLLocation : NSObject
    {
        static CLLocation()
        {
            // Touching the flag makes sure the library is initialized first.
            if (_PersonalInit._initialized) {
            }
        }
        /// <summary>
        /// Returns the native object's coordinate as a serialized string for _Serializer to parse.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern string UP_CLLocation_get_coordinate(string objUuid);
        public virtual CLLocationCoordinate2D coordinate
        {
            get {
                // The cast is an unboxing cast, so if deserialization yields null or another type
                // this throws rather than returning a default coordinate.
                return (CLLocationCoordinate2D)_Serializer._Deserialize(UP_CLLocation_get_coordinate(Uuid));
            }
        }
        [DllImport("__Internal")]
        protected static extern string UP_CLLocation_alloc_initWithLatitude_longitude_(string className, double latitude, double longitude);
        /// <summary>
        /// Asks the native side to allocate and initialize the location; a null or empty identifier
        /// means creation failed, and the object is then left with _uuid null instead of throwing.
        /// </summary>
        public CLLocation(double latitude, double longitude) : base(_IosBaseClass._newHelper)
        {
            var uuid = UP_CLLocation_alloc_initWithLatitude_longitude_("CLLocation", latitude, longitude);
            if((uuid != null) && (uuid.Length>0)) {
                _Init("CLLocation", uuid);
            }
            else {
                _uuid = null;
            }
        }
    }
    public partial class CLLocationManager : NSObject
    {
        static CLLocationManager()
        {
            // Touching the flag makes sure the library is initialized first.
            if (_PersonalInit._initialized) {
            }
        }
        [DllImport("__Internal")]
        protected static extern bool UP_CLLocationManager_locationServicesEnabled();
        /// <summary>
        /// Static query answered by the native side, usable before any manager exists.
        /// </summary>
        public static bool LocationServicesEnabled()
        {
            return UP_CLLocationManager_locationServicesEnabled();
        }
        [DllImport("__Internal")]
        protected static extern string UP_CLLocationManager_get_delegate(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_set_delegate(string objUuid, string value);
        /// <summary>
        /// The getter asks native code for the current delegate's handle on every read and resolves
        /// it through _ObjectCache, so its result depends on what the cache returns for that
        /// handle.
        /// </summary>
        public virtual CLLocationManagerDelegate Delegate
        {
            get {
                var handle = UP_CLLocationManager_get_delegate(Uuid);
                return _ObjectCache._Create(typeof(CLLocationManagerDelegate), handle) as CLLocationManagerDelegate;
            }
            set {
                // A null delegate is sent as an empty identifier, which is how the native side is
                // told to clear it.
                UP_CLLocationManager_set_delegate(Uuid, value!=null?value.Uuid:"");
            }
        }
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_set_desiredAccuracy(string objUuid, double value);
        /// <summary>
        /// Write-only: the value goes straight to the native manager and cannot be read back
        /// through this wrapper.
        /// </summary>
        public virtual double desiredAccuracy
        {
            set {
                UP_CLLocationManager_set_desiredAccuracy(Uuid, value);
            }
        }
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_set_distanceFilter(string objUuid, double value);
        /// <summary>
        /// Write-only like desiredAccuracy; pass kCLDistanceFilterNone to drop the distance
        /// threshold.
        /// </summary>
        public virtual double distanceFilter
        {
            set {
                UP_CLLocationManager_set_distanceFilter(Uuid, value);
            }
        }
        [DllImport("__Internal")]
        protected static extern bool UP_CLLocationManager_significantLocationChangeMonitoringAvailable();
        /// <summary>
        /// Static capability check; call it before StartMonitoringSignificantLocationChanges on
        /// devices that may not support it.
        /// </summary>
        public static bool SignificantLocationChangeMonitoringAvailable()
        {
            return UP_CLLocationManager_significantLocationChangeMonitoringAvailable();
        }
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_startMonitoringSignificantLocationChanges(string objUuid);
        public virtual void StartMonitoringSignificantLocationChanges()
        {
            UP_CLLocationManager_startMonitoringSignificantLocationChanges(Uuid);
        }
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_startUpdatingLocation(string objUuid);
        /// <summary>
        /// Location fixes arrive later through the delegate, so subscribe to DidUpdateLocations
        /// before calling this.
        /// </summary>
        public virtual void StartUpdatingLocation()
        {
            UP_CLLocationManager_startUpdatingLocation(Uuid);
        }
        [DllImport("__Internal")]
        protected static extern void UP_CLLocationManager_stopUpdatingLocation(string objUuid);
        /// <summary>
        /// Stops the updates started by StartUpdatingLocation; the installed delegate and its
        /// handlers stay in place.
        /// </summary>
        public virtual void StopUpdatingLocation()
        {
            UP_CLLocationManager_stopUpdatingLocation(Uuid);
        }
        /// <summary>
        /// Uses the shared NSObject alloc/init entry point with the class name; as with CLLocation,
        /// failure leaves _uuid null rather than throwing.
        /// </summary>
        public CLLocationManager() : base(_IosBaseClass._newHelper)
        {
            var uuid = _IosBaseClass.UP_NSObject_alloc_init("CLLocationManager");
            if((uuid != null) && (uuid.Length>0)) {
                _Init("CLLocationManager", uuid);
            }
            else {
                _uuid = null;
            }
        }
    }
}
