/*
 * Holds a private observable string collection and subscribes HandleChange in the constructor, so
 * each later change to the collection invokes it. The handler loops over new and old items without
 * acting on them.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Smith_Chart.Klassen
{
    class Handler
    {
        private ObservableCollection<string> collection;

        public Handler()
        {
            collection = new ObservableCollection<string>();
            collection.CollectionChanged += HandleChange;
        }

        private void HandleChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (object item in e.NewItems) { }
            foreach (object item in e.OldItems) { }
        }
    }
}
