// Stand-in for ObjectListView (namespace Paravit here), which is not to be had. A list view in virtual
// mode whose rows are objects; each cell shows the value of its column's AspectName, a property or a
// field of the row's object. Only the members the program's forms use are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Paravit
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }

        /// <summary>
        /// This stub only stores FillsFreeSpace and never reads it, whereas in ObjectListView a
        /// column with it set is resized to take the list's spare width.
        /// </summary>
        public bool FillsFreeSpace { get; set; }

        internal string GetText(object row)
        {
            if (row == null || string.IsNullOrEmpty(AspectName))
            {
                return "";
            }
            Type type = row.GetType();
            // Only a public property or field named exactly AspectName is read here, whereas
            // ObjectListView also follows dotted names such as "Owner.Name" and calls
            // parameterless methods.
            PropertyInfo property = type.GetProperty(AspectName);
            object value = property != null ? property.GetValue(row, null) : type.GetField(AspectName)?.GetValue(row);
            return value == null ? "" : value.ToString();
        }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            Submenu
        }

        private readonly List<object> objects = new List<object>();

        public ObjectListView()
        {
            VirtualMode = true;
            RetrieveVirtualItem += OnRetrieveVirtualItem;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        public bool CellEditUseWholeCell { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }

        public object SelectedObject => SelectedIndices.Count > 0 && SelectedIndices[0] < objects.Count ? objects[SelectedIndices[0]] : null;

        public void AddObject(object row)
        {
            objects.Add(row);
            UpdateSize();
        }

        public void AddObjects(ICollection rows)
        {
            foreach (object row in rows)
            {
                objects.Add(row);
            }
            UpdateSize();
        }

        public void RemoveObject(object row)
        {
            objects.Remove(row);
            SelectedIndices.Clear();
            UpdateSize();
        }

        public void ClearObjects()
        {
            objects.Clear();
            SelectedIndices.Clear();
            UpdateSize();
        }

        public void RefreshObject(object row)
        {
            int index = objects.IndexOf(row);
            if (index >= 0 && index < VirtualListSize)
            {
                RedrawItems(index, index, true);
            }
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void UpdateSize()
        {
            VirtualListSize = objects.Count;
            Invalidate();
        }

        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            object row = e.ItemIndex < objects.Count ? objects[e.ItemIndex] : null;
            var item = new ListViewItem(Columns.Count > 0 ? ((OLVColumn)Columns[0]).GetText(row) : "");
            for (int i = 1; i < Columns.Count; i++)
            {
                item.SubItems.Add(((OLVColumn)Columns[i]).GetText(row));
            }
            e.Item = item;
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }
}
