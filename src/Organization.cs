/*
 * A top-level tree node with a name that raises PropertyChanged on change and a collection of
 * departments shown as its children. It is built by the data source and edited through the tree.
 * Subscriptions are kept in a single delegate field that the event accessors update atomically,
 * and the private notifier invokes that field.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SilverlightTreeViewEdit
{
    public class Organization : INotifyPropertyChanged
    {
        private string name;
        private PropertyChangedEventHandler propertyChanged;

        public Organization(string name)
        {
            // Setting Name in the constructor notifies nobody, since no handler can be attached
            // yet.
            this.Name = name;
            this.Departments = new ObservableCollection<Department>();
        }

        public ObservableCollection<Department> Departments
        {
            get;
            set;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Only a different value is stored and announced; an equal string changes nothing.
                if (value != name)
                {
                    name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Compare-and-swap loop: combine with the value read, then store the result only if
            // the field is unchanged, otherwise retry with what another thread wrote.
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, updated, snapshot);
                }
                while (handler != snapshot);
            }
            // Mirrors add with Delegate.Remove, so concurrent subscribe and unsubscribe calls lose
            // no handler.
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, updated, snapshot);
                }
                while (handler != snapshot);
            }
        }

        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the field is null and nothing is raised.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
