using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WpfTools.MVVM
{
    /// <summary>
    /// Base class to be used by ViewModels
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Triggered on <see cref="PropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Deliver the <see cref="PropertyChanged"/> event
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property that has been changed.
        /// This parameter can be left to the default value as this is filled automatically by the CompilerServices
        /// </param>
        protected void OnChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null and nothing is raised. The name defaults to
            // the calling member, so call this from the property setter; null tells bindings all
            // properties changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
