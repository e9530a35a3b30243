using System.Windows;
using TP_Services.UI;
using TrussesPlus.UIServices;

namespace TrussesPlus.ViewModel
{
    /// <summary>
    /// This base class proivdes shared properties and methods that may be used by different ViewModels.
    /// </summary>
    public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase
    {
        private bool m_Working;

        public IWindowService _winSvc { get; set; }

        // ResourcesService
        public IResourcesService _resSvc { get; set; }

        /// <summary>
        /// True if a worker job in progress in the background.
        /// </summary>
        public bool Working
        {
            get { return m_Working; }
            set { if(Set(() => Working, ref m_Working, value)) RaisePropertyChanged(() => Working); }
        }

     

        public ViewModelBase(IWindowService winSvc, IResourcesService resSvc)
        {
            _winSvc = winSvc;
            _resSvc = resSvc;
        }


        /// <summary>
        /// Set the progress bar for the window to Waiting
        /// </summary>
        /// <param name="isWorkInProgress"></param>
        public virtual void SetWorking(bool isWorkInProgress)
        {
            // This is virtual, and HandleError goes through it, so an override also runs when an
            // error is handled.
            Working = isWorkInProgress;
        }

    
        /// <summary>
        /// Handles the error for a given process operation
        /// </summary>
        /// <param name="Msg">
        /// Key to access the error message (localized) from resource <seealso cref="ResourcesService"/>
        /// </param>
        /// <param name="ErrorMsg">
        /// Exception Message
        /// </param>
        /// <param name="Silent">
        /// If true, no error window was displayed
        /// </param>
        public void HandleError(string Msg, string ErrorMsg = "", bool Silent = false, bool LogIt = false)
        {
            // Working is cleared before anything else, so the progress state stops even when
            // Silent is true or no window service is set.
            SetWorking(false);
            // A null window service skips the error window instead of throwing. ErrorMsg is passed
            // through as the third argument, with an empty string in the second.
            if (!Silent && _winSvc != null)
            {
                _winSvc.ShowErrorWindow(Msg, string.Empty, ErrorMsg);
            }
        }
        
    }
}
