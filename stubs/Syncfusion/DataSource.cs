// Stand-in for Syncfusion.DataSource's DataSource and GroupDescriptor: the grouping an SfListView applies.
using System;
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        /// <summary>
        /// Only grouping is kept; Syncfusion's DataSource also sorts and filters.
        /// </summary>
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }

    public class GroupDescriptor
    {
        public string PropertyName { get; set; }

        public Func<object, object> KeySelector { get; set; }

        internal object GetKey(object item) =>
            KeySelector != null ? KeySelector(item) : item?.GetType().GetProperty(PropertyName)?.GetValue(item);
    }
}
