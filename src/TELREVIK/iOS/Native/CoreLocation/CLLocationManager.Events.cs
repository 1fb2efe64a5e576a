/*
 * Turns the location manager's delegate callbacks into C# events, plus one write-only answer
 * handler. Every add, and the handler setter, goes through _Hooked, which creates the shared
 * _CLLocationManagerDelegate on first use, makes it the manager's Delegate whenever another one is
 * set, and returns it so the handler can join that adapter's list for the event. Removing changes
 * only the adapter and does nothing before the first add. The nested EventArgs parts carry the
 * region or heading that each callback reports.
 */
using System;

namespace TELREVIK.iOS.Native.CoreLocation {
    public partial class CLLocationManager
    {
        // Events: each one installs the shared delegate, as DidUpdateLocations does.
        public event EventHandler<DidChangeEventArgs> DidChange
        {
            add { _Hooked()._DidChangeHandlers += value; }
            // Removing never uninstalls the adapter, even when no handlers are left. Removing a
            // handler that is not in the list leaves the list unchanged.
            remove { if (_Delegate != null) _Delegate._DidChangeHandlers -= value; }
        }
        public event EventHandler<DidDetermineEventArgs> DidDetermine
        {
            add { _Hooked()._DidDetermineHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidDetermineHandlers -= value; }
        }
        public event EventHandler<DidEnterEventArgs> DidEnter
        {
            add { _Hooked()._DidEnterHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidEnterHandlers -= value; }
        }
        public event EventHandler<DidExitEventArgs> DidExit
        {
            add { _Hooked()._DidExitHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidExitHandlers -= value; }
        }
        public event EventHandler<DidFailEventArgs> DidFail
        {
            add { _Hooked()._DidFailHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidFailHandlers -= value; }
        }
        public event EventHandler<DidFinishDeferredUpdatesEventArgs> DidFinishDeferredUpdates
        {
            add { _Hooked()._DidFinishDeferredUpdatesHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidFinishDeferredUpdatesHandlers -= value; }
        }
        /// <summary>
        /// Ranging events carry a CLBeaconRegion instead of a CLRegion, as their EventArgs fields
        /// below show.
        /// </summary>
        public event EventHandler<DidRangeBeaconsEventArgs> DidRangeBeacons
        {
            add { _Hooked()._DidRangeBeaconsHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidRangeBeaconsHandlers -= value; }
        }
        public event EventHandler<DidStartMonitoringEventArgs> DidStartMonitoring
        {
            add { _Hooked()._DidStartMonitoringHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidStartMonitoringHandlers -= value; }
        }
        /// <summary>
        /// A new heading (locationManager:didUpdateHeading:).
        /// </summary>
        public event EventHandler<DidUpdateEventArgs> DidUpdate
        {
            add { _Hooked()._DidUpdateHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidUpdateHandlers -= value; }
        }
        public event EventHandler<MonitoringDidFailEventArgs> MonitoringDidFail
        {
            add { _Hooked()._MonitoringDidFailHandlers += value; }
            remove { if (_Delegate != null) _Delegate._MonitoringDidFailHandlers -= value; }
        }
        public event EventHandler<RangingBeaconsDidFailEventArgs> RangingBeaconsDidFail
        {
            add { _Hooked()._RangingBeaconsDidFailHandlers += value; }
            remove { if (_Delegate != null) _Delegate._RangingBeaconsDidFailHandlers -= value; }
        }
        /// <summary>
        /// Pausing and resuming location updates carry no data, so these two events use plain
        /// EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> DidPauseLocationUpdates
        {
            add { _Hooked()._DidPauseLocationUpdatesHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidPauseLocationUpdatesHandlers -= value; }
        }
        public event EventHandler<EventArgs> DidResumeLocationUpdates
        {
            add { _Hooked()._DidResumeLocationUpdatesHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidResumeLocationUpdatesHandlers -= value; }
        }
        /// <summary>
        /// Write-only. With no handler the answer is false.
        /// </summary>
        public Func<CLLocationManager, bool> shouldDisplayHeadingCalibrationHandler
        {
            // Each set replaces the earlier handler. Because the setter calls _Hooked, setting
            // null still installs the adapter as Delegate.
            set { _Hooked()._ShouldDisplayHeadingCalibrationHandler = value; }
        }
        /// <summary>
        /// Every call runs the Delegate check, so a delegate assigned straight to Delegate is
        /// replaced at the next add or handler set.
        /// </summary>
        private _CLLocationManagerDelegate _Hooked()
        {
            if (_Delegate == null)
            {
                _Delegate = new _CLLocationManagerDelegate();
            }
            // The comparison skips assigning Delegate again when the adapter is already in place.
            if (Delegate != _Delegate)
            {
                Delegate = _Delegate;
            }
            return _Delegate;
        }
        // Event Args
        public partial class DidDetermineEventArgs
        {
            /// <summary>
            /// The field is readonly, so handlers can read the region but not replace it.
            /// </summary>
            public readonly CLRegion region;
        }
        public partial class DidEnterEventArgs
        {
            public readonly CLRegion region;
        }
        public partial class DidExitEventArgs
        {
            public readonly CLRegion region;
        }
        public partial class DidRangeBeaconsEventArgs
        {
            /// <summary>
            /// The beacon region that was ranged. Beacon failures below use the same type.
            /// </summary>
            public readonly CLBeaconRegion region;
        }
        public partial class DidStartMonitoringEventArgs
        {
            public readonly CLRegion region;
        }
        public partial class DidUpdateEventArgs
        {
            /// <summary>
            /// The heading reading that DidUpdate delivers.
            /// </summary>
            public readonly CLHeading newHeading;
        }
        public partial class MonitoringDidFailEventArgs
        {
            public readonly CLRegion region;
        }
        public partial class RangingBeaconsDidFailEventArgs
        {
            public readonly CLBeaconRegion region;
        }
    }
}
