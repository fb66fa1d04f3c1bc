// Stand-in for the ObjectListView library (namespace BrightIdeasSoftware), written for this
// program. A plain ListView that shows one row per object, each cell read from the member named
// by its column's AspectName; only the members the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A column whose cells show the member of the row object named by <see cref="AspectName"/>.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        /// <summary>
        /// Name of the public property or field of the row object shown in this column.
        /// </summary>
        public string AspectName { get; set; }

        // Kept for the designer; they change nothing.
        public int ButtonMaxWidth { get; set; }
        public bool Groupable { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public Color HeaderForeColor { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    /// <summary>
    /// A row of an <see cref="ObjectListView"/>, remembering the object it shows.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem()
        {
        }

        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; set; }
    }

    /// <summary>
    /// A ListView showing a list of objects, one row each. The first column is the item text,
    /// the others are sub-items, in the order of the Columns collection.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        /// <summary>
        /// Reads a member of a row object; one per (type, aspect name), built on first use.
        /// </summary>
        private readonly Dictionary<KeyValuePair<Type, string>, Func<object, object>> getters =
            new Dictionary<KeyValuePair<Type, string>, Func<object, object>>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // Designer-only settings, kept and otherwise unused.
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool CellEditUseWholeCell { get; set; }
        public string CheckedAspectName { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }

        /// <summary>
        /// Kept for the designer only: the list always holds its own items, so the base ListView
        /// is never switched into virtual mode (which would need RetrieveVirtualItem).
        /// </summary>
        public new bool VirtualMode { get; set; }

        /// <summary>
        /// The row objects, in row order (a copy).
        /// </summary>
        public IEnumerable Objects
        {
            get
            {
                ArrayList result = new ArrayList(Items.Count);
                foreach (ListViewItem item in Items)
                {
                    OLVListItem row = item as OLVListItem;
                    if (row != null)
                    {
                        result.Add(row.RowObject);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The row objects of the checked rows, in row order.
        /// </summary>
        public IList CheckedObjects
        {
            get
            {
                ArrayList result = new ArrayList();
                foreach (ListViewItem item in Items)
                {
                    OLVListItem row = item as OLVListItem;
                    if (row != null && row.Checked)
                    {
                        result.Add(row.RowObject);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The row object of the first selected row, or null when nothing is selected.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                OLVListItem item = SelectedItem;
                return item == null ? null : item.RowObject;
            }
        }

        /// <summary>
        /// The first selected row, or null. Setting it selects just that row; null clears the
        /// selection.
        /// </summary>
        public OLVListItem SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : Items[index] as OLVListItem;
            }
            set
            {
                SelectOnly(value != null && value.ListView == this ? value : null);
            }
        }

        /// <summary>
        /// Index of the first selected row, or -1. Setting it selects just that row; an index
        /// outside the list clears the selection.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int first = -1;
                foreach (int index in SelectedIndices)
                {
                    if (first < 0 || index < first)
                    {
                        first = index;
                    }
                }
                return first;
            }
            set
            {
                SelectOnly(value >= 0 && value < Items.Count ? Items[value] : null);
            }
        }

        /// <summary>
        /// Replaces all rows with one row per object.
        /// </summary>
        public void SetObjects(IEnumerable objects)
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                AddRows(objects);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Appends one row per object.
        /// </summary>
        public void AddObjects(ICollection objects)
        {
            BeginUpdate();
            try
            {
                AddRows(objects);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Removes all rows.
        /// </summary>
        public void ClearObjects()
        {
            Items.Clear();
        }

        /// <summary>
        /// Unchecks every checked row whose row object is one of <paramref name="objects"/>.
        /// </summary>
        public void UncheckObjects(IEnumerable objects)
        {
            if (objects == null)
            {
                return;
            }

            HashSet<object> toUncheck = new HashSet<object>();
            foreach (object value in objects)
            {
                if (value != null)
                {
                    toUncheck.Add(value);
                }
            }

            // Collected first: ItemChecked handlers may change the list while rows are unchecked.
            List<ListViewItem> rows = new List<ListViewItem>();
            foreach (ListViewItem item in Items)
            {
                OLVListItem row = item as OLVListItem;
                if (row != null && row.Checked && row.RowObject != null && toUncheck.Contains(row.RowObject))
                {
                    rows.Add(row);
                }
            }

            foreach (ListViewItem row in rows)
            {
                row.Checked = false;
            }
        }

        /// <summary>
        /// Copies <paramref name="collection"/> into an ArrayList. An ArrayList is returned as it is
        /// unless <paramref name="alwaysCreate"/> asks for a copy; null gives an empty list.
        /// </summary>
        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            if (collection == null)
            {
                return new ArrayList();
            }

            ArrayList list = collection as ArrayList;
            if (list != null && !alwaysCreate)
            {
                return list;
            }

            ICollection sized = collection as ICollection;
            if (sized != null)
            {
                return new ArrayList(sized);
            }

            list = new ArrayList();
            foreach (object value in collection)
            {
                list.Add(value);
            }
            return list;
        }

        /// <summary>
        /// Selects <paramref name="target"/> alone (nothing when null), changing only rows whose
        /// state differs, so no SelectedIndexChanged is raised when it already is the selection.
        /// </summary>
        private void SelectOnly(ListViewItem target)
        {
            List<ListViewItem> others = new List<ListViewItem>();
            foreach (ListViewItem item in SelectedItems)
            {
                if (item != target)
                {
                    others.Add(item);
                }
            }

            foreach (ListViewItem item in others)
            {
                item.Selected = false;
            }

            if (target != null && target.ListView == this)
            {
                if (!target.Selected)
                {
                    target.Selected = true;
                }
                target.Focused = true;
            }
        }

        private void AddRows(IEnumerable objects)
        {
            if (objects == null)
            {
                return;
            }

            List<ListViewItem> rows = new List<ListViewItem>();
            foreach (object rowObject in objects)
            {
                rows.Add(MakeRow(rowObject));
            }
            Items.AddRange(rows.ToArray());
        }

        private OLVListItem MakeRow(object rowObject)
        {
            OLVListItem row = new OLVListItem(rowObject);
            for (int i = 0; i < Columns.Count; i++)
            {
                string text = CellText(rowObject, Columns[i] as OLVColumn);
                if (i == 0)
                {
                    row.Text = text;
                }
                else
                {
                    row.SubItems.Add(text);
                }
            }
            return row;
        }

        /// <summary>
        /// The text of one cell: the aspect's value as text, blank when the column has no aspect,
        /// the row object has no such member, or the value is null.
        /// </summary>
        private string CellText(object rowObject, OLVColumn column)
        {
            if (rowObject == null || column == null || string.IsNullOrEmpty(column.AspectName))
            {
                return string.Empty;
            }

            Func<object, object> getter = GetterFor(rowObject.GetType(), column.AspectName);
            object value = getter == null ? null : getter(rowObject);
            return value == null ? string.Empty : value.ToString() ?? string.Empty;
        }

        private Func<object, object> GetterFor(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            Func<object, object> getter;
            if (getters.TryGetValue(key, out getter))
            {
                return getter;
            }

            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            PropertyInfo property = null;
            foreach (PropertyInfo candidate in type.GetProperties(flags))
            {
                // Indexers are skipped; a name declared twice (hidden with 'new') takes the first found.
                if (candidate.Name == name && candidate.CanRead && candidate.GetIndexParameters().Length == 0)
                {
                    property = candidate;
                    break;
                }
            }

            if (property != null)
            {
                getter = row => property.GetValue(row, null);
            }
            else
            {
                FieldInfo field = type.GetField(name, flags);
                if (field != null)
                {
                    getter = row => field.GetValue(row);
                }
            }

            getters[key] = getter;
            return getter;
        }
    }

    /// <summary>
    /// The same list as <see cref="ObjectListView"/>; the original drew its rows on demand.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
    }
}
