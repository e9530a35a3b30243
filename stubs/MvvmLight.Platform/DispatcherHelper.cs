// Stands in for GalaSoft.MvvmLight.Threading.DispatcherHelper (MvvmLight, WPF platform assembly).
// Written from our callers (MainViewModel: Initialize, CheckBeginInvokeOnUI): runs actions on the WPF dispatcher.
using System;
using System.Windows.Threading;

namespace GalaSoft.MvvmLight.Threading
{
    public static class DispatcherHelper
    {
        private static Dispatcher _uiDispatcher;

        /// <summary>
        /// Remembers the dispatcher of the calling (UI) thread. Call it once from the UI thread.
        /// </summary>
        public static void Initialize()
        {
            if (_uiDispatcher != null && _uiDispatcher.Thread.IsAlive) { return; }
            _uiDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Runs the action now when called on the UI thread, else queues it on the UI dispatcher.
        /// </summary>
        public static void CheckBeginInvokeOnUI(Action action)
        {
            if (action == null) { return; }
            if (_uiDispatcher == null)
            {
                throw new InvalidOperationException("DispatcherHelper is not initialized: call Initialize() on the UI thread first.");
            }

            if (_uiDispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _uiDispatcher.BeginInvoke(action);
            }
        }
    }
}
