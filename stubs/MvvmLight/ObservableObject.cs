// Stand-in for GalaSoft.MvvmLight.ObservableObject and ViewModelBase: property change notification by
// expression or by name, as the TrussesPlus models and view models call it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace GalaSoft.MvvmLight
{
    [Serializable]
    public class ObservableObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event for any name, without the debug-build check by which MvvmLight rejects
        /// a name the type lacks.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(GetPropertyName(propertyExpression));
        }

        protected bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            return Set(GetPropertyName(propertyExpression), ref field, newValue);
        }

        protected bool Set<T>(string propertyName, ref T field, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }
            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            MemberExpression body = propertyExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("The expression must name a property.", nameof(propertyExpression));
            }
            return body.Member.Name;
        }
    }

    /// <summary>
    /// Empty here, unlike MvvmLight's ViewModelBase, which adds IsInDesignMode, MessengerInstance
    /// and Cleanup.
    /// </summary>
    public abstract class ViewModelBase : ObservableObject
    {
    }
}
