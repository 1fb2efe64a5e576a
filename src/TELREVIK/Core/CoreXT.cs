/*
 * Sets up the native iOS side once and keeps one hidden, persistent game object whose CoreXT
 * component drives per-frame work. The static constructor calls _Init, which on an iPhone player
 * starts the native layer and both caches, creates that object, and records the device kind. On
 * each frame, the component collects unused cached objects and runs actions that other threads
 * queued with RunOnMainThread. It also turns Unity pause and resume callbacks into two static
 * events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.Core
{
    [AddComponentMenu("")]
    public class CoreXT : MonoBehaviour
    {
        /// <summary>
        /// Stays false in every player except the iPhone player. All native calls in this class are
        /// guarded by it.
        /// </summary>
        public static bool IsDevice = false;
        public static bool IsiPhone = false;
        public static bool IsiPad = false;
        public static bool IsiPod = false;
        public static bool IsiPhoneOriPod = false;

        /// <summary>
        /// Version of the assembly containing this code, read once when the class is initialized.
        /// </summary>
        public static readonly System.Version VERSION = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// The single persistent object. It is null until _Init runs on a device, and _Init returns
        /// early once it is set.
        /// </summary>
        private static GameObject _gameObj = null;
        /// <summary>
        /// Filled under its own lock by other threads. Update moves its contents to
        /// _mainThreadCurrentActions, which only the main thread touches.
        /// </summary>
        private static List<Action> _mainThreadQueuedActions = new List<Action>();
        private static List<Action> _mainThreadCurrentActions = new List<Action>();
        /// <summary>
        /// Set by Start. Until then, RunOnMainThread compares the calling thread against 0.
        /// </summary>
        private static int _mainThreadId = 0;
        private static EventHandler<EventArgs> _appPausedHandlers;
        private static EventHandler<EventArgs> _appResumedHandlers;


        #region DLLImports
        [DllImport ("__Internal",EntryPoint="UP_CoreXT_init")]
        private static extern void UP_CoreXT_init();
        [DllImport ("__Internal",EntryPoint="UP_isTrialActivated")]
        private static extern bool UP_isTrialActivated();
        [DllImport ("__Internal",EntryPoint="UP_CoreXT_isBeta")]
        private static extern bool UP_CoreXT_isBeta();
        #endregion
        
        /// <summary>
        /// Runs on first use of the class, so setup happens before any member is reached.
        /// </summary>
        static CoreXT()
        {
            _Init();
        }
        
        public static void _Init()
        {
            if(_gameObj != null)
            {
                return;
            }
            
            // Only the iPhone player counts as a device; every editor stays off the native side.
            IsDevice = (Application.platform == RuntimePlatform.IPhonePlayer);
            
            // The native init and both cache inits run before the component is added, so the first
            // Update finds the caches ready.
            if(IsDevice)
            {
                UP_CoreXT_init();
                
                TELREVIK.iOS.Native.Internals._ObjectCache._Init();
                TELREVIK.iOS.Native.Internals._CallbackCache._Init();
                
                _gameObj = new GameObject();
                UnityEngine.Object.DontDestroyOnLoad(_gameObj);
                // Attaching the component makes Unity call Start, Update and OnApplicationPause on
                // this object.
                _gameObj.AddComponent("CoreXT");
                
                IsiPhoneOriPod = (UIDevice.CurrentDevice().userInterfaceIdiom == UIUserInterfaceIdiom.Phone);
                
                // Every idiom other than Phone counts as iPad. On iPad, IsiPod and IsiPhone stay
                // false.
                IsiPad = !IsiPhoneOriPod;
                if(IsiPhoneOriPod) 
                {
                    // The model string decides: a model containing "iPod" is an iPod, and any
                    // other phone is an iPhone.
                    IsiPod = (UIDevice.CurrentDevice().model.IndexOf("iPod") >= 0);
                    IsiPhone = !IsiPod;
                }
                
                _CheckTrial();
            }
        }
        
        public static void _CheckTrial()
        {
            if(!IsDevice)
            {
                return;
            }
            
            // Either native flag adds the label; the beta flag picks its wording.
            if(UP_isTrialActivated() || UP_CoreXT_isBeta())
            {
                GUIText t = _gameObj.guiText;
                // An existing GUIText means the label was already added, so repeat calls add
                // nothing.
                if(t != null)
                {
                    return;
                }
                
                _gameObj.AddComponent("GUIText");
                
                t = _gameObj.guiText;
                
                t.text = "TELREVIK " + (UP_CoreXT_isBeta() ? "Beta" : "Pro Sneak Peek");
                t.fontSize = 30;
                t.fontStyle = FontStyle.Bold;
                // The object sits at the viewport centre. Shifting by half the screen puts the
                // text anchor at the top-left corner. For example, on a 640x960 screen the offset
                // is (-320, 480), which lands at (0, 960).
                t.pixelOffset = new Vector2(-Screen.width/2,Screen.height/2);
                _gameObj.transform.position = new Vector3(0.5f,0.5f,0);
            }
        }
        
        void Start()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }
        
        void Update()
        {
            // Only the object created by _Init runs the cache collection, so any other CoreXT
            // instance does not repeat it.
            if(IsDevice && gameObject == _gameObj)
            {
                _ObjectCache._Gc();
            }
            
            // The queue is copied out under the lock and the actions run after it is released.
            // Actions can therefore call RunOnMainThread without blocking, and anything queued
            // meanwhile waits for the next frame.
            lock(_mainThreadQueuedActions)
            {
                if(_mainThreadQueuedActions.Count > 0)
                {
                    _mainThreadCurrentActions.AddRange(_mainThreadQueuedActions);
                    _mainThreadQueuedActions.Clear();
                }
            }
            
            // Each action leaves the list before it runs. If one throws, it does not run again,
            // and the actions after it run next frame.
            while(_mainThreadCurrentActions.Count > 0)
            {
                var action = _mainThreadCurrentActions[0];
                _mainThreadCurrentActions.RemoveAt(0);
                action();
            }
        }
        
        public static void RunOnMainThread(Action action)
        {
            // A call made on the main thread runs at once, inside the caller. A call from any
            // other thread is queued and runs during the next Update.
            if(Thread.CurrentThread != null && Thread.CurrentThread.ManagedThreadId == _mainThreadId)
            {
                action();
            }
            else
            {
                lock(_mainThreadQueuedActions)
                {
                    _mainThreadQueuedActions.Add(action);
                }
            }
        }
        
        #region Misc Events
        
        public static event EventHandler<EventArgs> ApplicationPaused
        {
            add { _appPausedHandlers += value; }
            remove { _appPausedHandlers -= value; }
        }
        
        public static event EventHandler<EventArgs> ApplicationResumed
        {
            add { _appResumedHandlers += value; }
            remove { _appResumedHandlers -= value; }
        }
        
        /// <summary>
        /// Unity passes true when the app pauses and false when it resumes. Each event is raised
        /// with a null sender and EventArgs.Empty.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if(pauseStatus)
            { 
                if(_appPausedHandlers != null)
                {
                    _appPausedHandlers(null,EventArgs.Empty);
                }
            }
            else
            {
                if(_appResumedHandlers != null)
                {
                    _appResumedHandlers(null,EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
