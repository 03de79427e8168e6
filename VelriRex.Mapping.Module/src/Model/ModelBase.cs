/*
 * Abstract base for DataStore models: subclasses supply the key and the merge used by AddOrUpdate.
 */
using System.ComponentModel;
using VelriRex.Mapping.Module.Interfaces;

namespace VelriRex.Mapping.Module.Model
{
    public abstract class ModelBase<TKeyType> : IKey<TKeyType>, INotifyPropertyChanged
    {
        public abstract TKeyType GetKey();

        public abstract void Update(ModelBase<TKeyType> newObjectProperties);

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps a handler that detaches mid-call from causing a null
            // invocation.
            var handlerCopy = PropertyChanged;
            if (handlerCopy != null)
            {
                handlerCopy(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
