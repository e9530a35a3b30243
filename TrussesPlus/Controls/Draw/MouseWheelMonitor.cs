using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// Passes on the mouse wheel events of an element and tells when the wheel has been still for a given time.
    /// </summary>
    public class MouseWheelMonitor
    {
        private readonly DispatcherTimer _timer;

        public event EventHandler<MouseWheelEventArgs> MouseWheel;
        public event EventHandler<EventArgs> MouseWheelStopped;

        /// <param name="element">The element whose wheel is watched</param>
        /// <param name="stopDelay">Milliseconds without wheel events after which the wheel counts as stopped</param>
        public MouseWheelMonitor(UIElement element, int stopDelay)
        {
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(stopDelay) };
            // The timer stops itself, so MouseWheelStopped fires only once per pause.
            _timer.Tick += (s, e) =>
            {
                _timer.Stop();
                MouseWheelStopped?.Invoke(this, EventArgs.Empty);
            };

            element.MouseWheel += (s, e) =>
            {
                // The timer is restarted on every wheel event, so the delay counts from the last
                // event. A burst of events gives one stop, stopDelay milliseconds after it ends.
                _timer.Stop();
                MouseWheel?.Invoke(this, e);
                _timer.Start();
            };
        }
    }
}
