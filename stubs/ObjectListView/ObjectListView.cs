// Stand-in for ObjectListView, a third-party list view that shows a list of model objects, one
// column per property, under its namespace BrightIdeasSoftware.
// It is a plain WinForms ListView that always runs in virtual mode: the rows are kept in a list of
// objects and each visible item is built on request, its column texts read through reflection by
// the column's AspectName. Cells are owner drawn so that a column's ImageGetter can put an image
// from SmallImageList in any column. Calls from a worker thread are passed to the control's thread.
// Only the members src calls or sets are here.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Gives the image for a row in a column: an image index or key into SmallImageList, or -1 for none.</summary>
    public delegate object ImageGetterDelegate(object rowObject);

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            InlineMenu,
            Submenu,
            ModelDialog
        }

        private readonly List<object> objects = new List<object>();

        public ObjectListView()
        {
            View = View.Details;
            VirtualMode = true;
            OwnerDraw = true;
        }

        /// <summary>Every column of the list; the designer adds each column here and to Columns.</summary>
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        // Set by the designers only; nothing reads them.
        public bool CellEditUseWholeCell { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public Color UnfocusedSelectedBackColor { get; set; }
        public Color UnfocusedSelectedForeColor { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }

        /// <summary>The row object of the first selected row, or null when nothing is selected.</summary>
        public object SelectedObject
        {
            get
            {
                if (SelectedIndices.Count == 0)
                {
                    return null;
                }
                int index = SelectedIndices[0];
                return index < objects.Count ? objects[index] : null;
            }
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        public void AddObject(object modelObject)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { AddObject(modelObject); });
                return;
            }
            objects.Add(modelObject);
            VirtualListSize = objects.Count;
        }

        /// <summary>Appends the objects; the list keeps its own copy, not the caller's collection.</summary>
        public void AddObjects(ICollection modelObjects)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { AddObjects(modelObjects); });
                return;
            }
            if (modelObjects == null)
            {
                return;
            }
            foreach (object modelObject in modelObjects)
            {
                objects.Add(modelObject);
            }
            VirtualListSize = objects.Count;
            Invalidate();
        }

        public void ClearObjects()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)ClearObjects);
                return;
            }
            SelectedIndices.Clear();
            objects.Clear();
            VirtualListSize = 0;
            Invalidate();
        }

        /// <summary>Redraws the row of an object whose values have changed.</summary>
        public void RefreshObject(object modelObject)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { RefreshObject(modelObject); });
                return;
            }
            int index = objects.IndexOf(modelObject);
            if (index >= 0)
            {
                RedrawItems(index, index, false);
            }
        }

        /// <summary>Makes the object's row the only selected row.</summary>
        public void SelectObject(object modelObject)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { SelectObject(modelObject); });
                return;
            }
            SelectedIndices.Clear();
            int index = objects.IndexOf(modelObject);
            if (index >= 0)
            {
                SelectedIndices.Add(index);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Builds the item for a row: one text per column, the row object in Tag.</summary>
        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            object row = e.ItemIndex < objects.Count ? objects[e.ItemIndex] : null;
            ListViewItem item = new ListViewItem(CellText(0, row));
            for (int i = 1; i < Columns.Count; i++)
            {
                item.SubItems.Add(CellText(i, row));
            }
            item.Tag = row;
            e.Item = item;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In the details view the cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = View != View.Details;
        }

        /// <summary>Draws one cell: background, the column's image (if any), then the text.</summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            bool selected = SelectedIndices.Contains(e.ItemIndex);
            Color foreColor = selected ? SystemColors.HighlightText : ForeColor;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }

            e.Graphics.SetClip(e.Bounds);
            Rectangle textBounds = e.Bounds;
            OLVColumn column = e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex] as OLVColumn : null;
            if (column != null && SmallImageList != null)
            {
                int imageIndex = column.GetImageIndex(e.Item.Tag, SmallImageList);
                if (imageIndex >= 0)
                {
                    Size size = SmallImageList.ImageSize;
                    int top = e.Bounds.Top + (e.Bounds.Height - size.Height) / 2;
                    e.Graphics.DrawImage(SmallImageList.Images[imageIndex], e.Bounds.Left + 2, top, size.Width, size.Height);
                    textBounds.X += size.Width + 4;
                    textBounds.Width -= size.Width + 4;
                }
            }

            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, textBounds, foreColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            e.Graphics.ResetClip();
        }

        private string CellText(int columnIndex, object row)
        {
            OLVColumn column = Columns[columnIndex] as OLVColumn;
            return column == null ? "" : column.GetStringValue(row);
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }

    public class OLVColumn : ColumnHeader
    {
        /// <summary>Name of the row object's property (or field) shown in this column.</summary>
        public string AspectName { get; set; }

        /// <summary>Gives the image for each row in this column.</summary>
        public ImageGetterDelegate ImageGetter { get; set; }

        // Set by the designers only; nothing reads them.
        public int ButtonMaxWidth { get; set; }
        public bool FillsFreeSpace { get; set; }
        public bool HeaderCheckBox { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public string HeaderImageKey { get; set; }
        public string ImageAspectName { get; set; }
        public int MaximumWidth { get; set; }
        public string ToolTipText { get; set; }

        /// <summary>The text of the row's aspect: its value's ToString(), or "" when there is none.</summary>
        public string GetStringValue(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
            {
                return "";
            }
            object value = null;
            PropertyInfo property = rowObject.GetType().GetProperty(AspectName);
            if (property != null)
            {
                value = property.GetValue(rowObject, null);
            }
            else
            {
                FieldInfo field = rowObject.GetType().GetField(AspectName);
                if (field != null)
                {
                    value = field.GetValue(rowObject);
                }
            }
            return value == null ? "" : value.ToString();
        }

        /// <summary>The index in images of the ImageGetter's answer for the row, or -1 for none.</summary>
        public int GetImageIndex(object rowObject, ImageList images)
        {
            if (ImageGetter == null || rowObject == null)
            {
                return -1;
            }
            object image = ImageGetter(rowObject);
            int index = -1;
            if (image is int)
            {
                index = (int)image;
            }
            else if (image is string)
            {
                index = images.Images.IndexOfKey((string)image);
            }
            return index < images.Images.Count ? index : -1;
        }
    }
}
