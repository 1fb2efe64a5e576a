/*
 * Wraps a native picker view and lets callers supply its data source and delegate as C# functions
 * instead of subclasses. Each handler setter lazily creates a private forwarder object, installs
 * it as the native data source or delegate if something else is installed, and stores the
 * function. The native side then calls the forwarder, which runs the function or falls back to 0
 * or null. Row selection is an event with multicast handlers; component count and selected row are
 * read straight from native.
 */
using System;
using System.Runtime.InteropServices;

using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIPickerView.
    ///</summary>
    public class UIPickerView : UIView{
        static UIPickerView(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UIPickerView instance.
        ///</summary>
        /// <param name="frame">The frame rectangle for the view, measured in points.</param>
        /// <returns>The new UIPickerView instance.</returns>
        public UIPickerView(Rect frame) : base(_IosBaseClass._newHelper){
            // A null or empty id from the native initializer leaves _uuid null instead of
            // initializing the wrapper.
            string newObj = UP_UIView_alloc_initWithFrame_("UIPickerView", _Serializer._Serialize(frame));
            if (newObj != null && newObj.Length > 0){
              _Init("UIPickerView", newObj);
            } else {
              _uuid = null;
            }
        }


        /// <summary>
        /// Forwarder behind both data-source handler properties. It is created on the first handler
        /// assignment and reused, so both functions live on one native data source.
        /// </summary>
        private UIPickerView._UIPickerViewDataSource _dataSource;

        [DllImport("__Internal")]
        protected static extern string UP_UIPickerView_get_dataSource(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_UIPickerView_set_dataSource(string objUuid, string value);
        public virtual UIPickerViewDataSource dataSource
        {
          get
          {
            string objUuid = UP_UIPickerView_get_dataSource(Uuid);
            return _ObjectCache._Create(typeof(UIPickerViewDataSource), objUuid) as UIPickerViewDataSource;
          }
          set
          {
            UP_UIPickerView_set_dataSource(Uuid, (value == null) ? "" : value.Uuid);
          }
        }
        public System.Func<UIPickerView, int> numberOfComponentsInHandler
        {
          set
          {
            // Assigning either handler overrides whatever data source was set through dataSource,
            // because the forwarder is reinstalled whenever the native one differs.
            if(_dataSource == null){
                _dataSource = new _UIPickerViewDataSource();
            }
            if(dataSource != _dataSource){
                dataSource = _dataSource;
            }
            _dataSource._NumberOfComponentsInHandler = value;
          }
        }
        public System.Func<UIPickerView, int, int> numberOfRowsInComponentHandler
        {
          set
          {
            if(_dataSource == null){
                _dataSource = new _UIPickerViewDataSource();
            }
            if(dataSource != _dataSource){
                dataSource = _dataSource;
            }
            _dataSource._NumberOfRowsInComponentHandler = value;
          }
        }

        internal class _UIPickerViewDataSource : UIPickerViewDataSource{
            internal System.Func<UIPickerView, int> _NumberOfComponentsInHandler;

            internal System.Func<UIPickerView, int, int> _NumberOfRowsInComponentHandler;

            public _UIPickerViewDataSource() : base(){}
            #region implemented abstract members or virtual methods of UIPickerViewDataSource
            /// <summary>
            /// Without a handler the forwarder reports 0 components, so setting only
            /// numberOfRowsInComponentHandler shows an empty picker.
            /// </summary>
            public override int NumberOfComponentsIn (UIPickerView pickerView){
              if(_NumberOfComponentsInHandler != null){
                return _NumberOfComponentsInHandler(pickerView);
              }
              return 0;
            }

            public override int NumberOfRowsInComponent (UIPickerView pickerView, int component){
              if(_NumberOfRowsInComponentHandler != null){
                return _NumberOfRowsInComponentHandler(pickerView, component);
              }
              return 0;
            }
            #endregion
        }

        /// <summary>
        /// Forwarder shared by the four delegate handler properties and the DidSelectRow event;
        /// null until one of them is first used.
        /// </summary>
        private UIPickerView._UIPickerViewDelegate _Delegate;

        [DllImport("__Internal")]
        protected static extern string UP_UIPickerView_get_delegate(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_UIPickerView_set_delegate(string objUuid, string value);
        public virtual UIPickerViewDelegate Delegate
        {
          get
          {
            string objUuid = UP_UIPickerView_get_delegate(Uuid);
            return _ObjectCache._Create(typeof(UIPickerViewDelegate), objUuid) as UIPickerViewDelegate;
          }
          set
          {
            UP_UIPickerView_set_delegate(Uuid, (value == null) ? "" : value.Uuid);
          }
        }
        /// <summary>
        /// Handler properties replace the stored function instead of adding to it, and assigning
        /// null keeps the forwarder installed, which then answers with its default.
        /// </summary>
        public System.Func<UIPickerView, int, float> rowHeightForComponentHandler
        {
          set
          {
            if(_Delegate == null){
                _Delegate = new _UIPickerViewDelegate();
            }
            if(Delegate != _Delegate){
                Delegate = _Delegate;
            }
            _Delegate._RowHeightForComponentHandler = value;
          }
        }
        public System.Func<UIPickerView, int, float> widthForComponentHandler
        {
          set
          {
            if(_Delegate == null){
                _Delegate = new _UIPickerViewDelegate();
            }
            if(Delegate != _Delegate){
                Delegate = _Delegate;
            }
            _Delegate._WidthForComponentHandler = value;
          }
        }
        public System.Func<UIPickerView, int, int, string> titleForRowHandler
        {
          // Returns null both when no forwarder exists yet and when one exists without a title
          // handler.
          get{
            if(_Delegate == null){
                return null;
            }
            return _Delegate._TitleForRowHandler;
          }
          set
          {
            if(_Delegate == null){
                _Delegate = new _UIPickerViewDelegate();
            }
            if(Delegate != _Delegate){
                Delegate = _Delegate;
            }
            _Delegate._TitleForRowHandler = value;
          }
        }
        public System.Func<UIPickerView, int, int, UIView, UIView> viewForRowHandler
        {
          set
          {
            if(_Delegate == null){
                _Delegate = new _UIPickerViewDelegate();
            }
            if(Delegate != _Delegate){
                Delegate = _Delegate;
            }
            _Delegate._ViewForRowHandler = value;
          }
        }
        /// <summary>
        /// Invoked when the user selects a row in a component.
        /// </summary>
        public event EventHandler<DidSelectRowEventArgs> DidSelectRow{
            // Unlike the handler properties, this adds to a multicast list, so several subscribers
            // each receive every selection.
            add{
                if(_Delegate == null){
                    _Delegate = new _UIPickerViewDelegate();
                }
                if(Delegate != _Delegate){
                    Delegate = _Delegate;
                }
                _Delegate._DidSelectRowHandlers += value;
            }
            remove{
                // Removing the last handler leaves the forwarder installed as the native delegate.
                if(_Delegate != null){
                    _Delegate._DidSelectRowHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Overrides all five delegate methods and routes each one to its stored function. When a
        /// function is missing, the numeric methods return 0 and the title and view methods return
        /// null.
        /// </summary>
        internal class _UIPickerViewDelegate : UIPickerViewDelegate{
            internal System.Func<UIPickerView, int, float> _RowHeightForComponentHandler;

            internal System.Func<UIPickerView, int, float> _WidthForComponentHandler;

            internal System.Func<UIPickerView, int, int, string> _TitleForRowHandler;

            internal System.Func<UIPickerView, int, int, UIView, UIView> _ViewForRowHandler;

            internal EventHandler<UIPickerView.DidSelectRowEventArgs> _DidSelectRowHandlers;

            public _UIPickerViewDelegate() : base(){}
            #region implemented abstract members or virtual methods of UIPickerViewDelegate
            public override void DidSelectRow (UIPickerView pickerView, int row, int component){
              if(_DidSelectRowHandlers != null){
                // A new DidSelectRowEventArgs carrying the row and component is passed to every
                // subscriber.
                _DidSelectRowHandlers(pickerView, new UIPickerView.DidSelectRowEventArgs(row, component));
              }
            }

            public override float RowHeightForComponent (UIPickerView pickerView, int component){
              if(_RowHeightForComponentHandler != null){
                return _RowHeightForComponentHandler(pickerView, component);
              }
              return 0;
            }

            public override string TitleForRow (UIPickerView pickerView, int row, int component){
              if(_TitleForRowHandler != null){
                return _TitleForRowHandler(pickerView, row, component);
              }
              return null;
            }

            public override UIView ViewForRow (UIPickerView pickerView, int row, int component, UIView view){
              if(_ViewForRowHandler != null){
                return _ViewForRowHandler(pickerView, row, component, view);
              }
              return null;
            }

            public override float WidthForComponent (UIPickerView pickerView, int component){
              if(_WidthForComponentHandler != null){
                return _WidthForComponentHandler(pickerView, component);
              }
              return 0;
            }
            #endregion
        }

        public class DidSelectRowEventArgs : EventArgs{
            public readonly int row;
            public readonly int component;
            public DidSelectRowEventArgs(int row, int component) : base(){
                this.row = row;
                this.component = component;
            }
        }

        [DllImport("__Internal")]
        protected static extern int UP_UIPickerView_get_numberOfComponents(string objUuid);
        /// <summary>
        /// Read from native on each access rather than from the data-source handler.
        /// </summary>
        public virtual int numberOfComponents
        {
          get{
            return UP_UIPickerView_get_numberOfComponents(Uuid);
          }
        }


        [DllImport("__Internal")]
        protected static extern int UP_UIPickerView_selectedRowInComponent_(string objUuid, int component);
        /// <summary>
        /// Asks the native picker directly for the selected row index of the given component.
        /// </summary>
        public virtual int SelectedRowInComponent(int component){
          return UP_UIPickerView_selectedRowInComponent_(Uuid, component);
        }
    }

}
