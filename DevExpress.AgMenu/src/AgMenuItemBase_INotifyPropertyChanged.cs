/*
 * Implements INotifyPropertyChanged explicitly with a private delegate. RaisePropertyChanged,
 * called for example when Menu changes, invokes every subscriber.
 */
using System.ComponentModel;
namespace DevExpress.AgMenu {
    public partial class AgMenuItemBase : System.ComponentModel.INotifyPropertyChanged {
        PropertyChangedEventHandler propertyChanged;
        #region INotifyPropertyChanged Members
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }
        #endregion
        protected void RaisePropertyChanged(string propertyName) {
            // With no subscribers the delegate is null, and the call is skipped.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
