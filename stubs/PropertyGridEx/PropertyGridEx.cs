// Stand-in for the PropertyGridEx control, outside code that no package registry serves: a
// PropertyGrid with only the members that FrmMain and its designer use. With
// ShowCustomProperties on, the grid's rows are the entries of Item.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private bool b_ShowCustomProperties;

        public CustomPropertyCollection Item { get; } = new CustomPropertyCollection();

        public Label DocCommentTitle { get; } = new Label();

        public Label DocCommentDescription { get; } = new Label();

        public Image DocCommentImage { get; set; }

        public ToolStrip ToolStrip { get; } = new ToolStrip();

        public bool ShowCustomProperties
        {
            get { return b_ShowCustomProperties; }
            set
            {
                b_ShowCustomProperties = value;
                if (value)
                {
                    SelectedObject = new CustomPropertyObject(Item);
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Entries added after ShowCustomProperties was set show once the grid is shown.
            if (Visible && b_ShowCustomProperties)
            {
                SelectedObject = new CustomPropertyObject(Item);
            }
            base.OnVisibleChanged(e);
        }
    }

    public class CustomPropertyCollection : List<CustomProperty>
    {
        public void Add(String name, Object value, bool isReadOnly, String category, String description, bool visible)
        {
            Add(new CustomProperty
            {
                Name = name,
                Value = value,
                IsReadOnly = isReadOnly,
                Category = category,
                Description = description,
                Visible = visible
            });
        }
    }

    public class CustomProperty
    {
        public String Name { get; set; }
        public Object Value { get; set; }
        public bool IsReadOnly { get; set; }
        public String Category { get; set; }
        public String Description { get; set; }
        public bool Visible { get; set; }
        public bool UseFolderBrowser { get; set; }
    }

    /// <summary>
    ///     What the grid shows: one property for each visible entry.
    /// </summary>
    internal class CustomPropertyObject : CustomTypeDescriptor
    {
        private readonly CustomPropertyCollection l_Items;

        public CustomPropertyObject(CustomPropertyCollection items)
        {
            l_Items = items;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var l_Properties = new List<PropertyDescriptor>();
            foreach (var item in l_Items)
            {
                if (item.Visible)
                {
                    l_Properties.Add(new CustomPropertyDescriptor(item));
                }
            }
            return new PropertyDescriptorCollection(l_Properties.ToArray());
        }

        public override Object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }

    internal class CustomPropertyDescriptor : PropertyDescriptor
    {
        private readonly CustomProperty property;

        public CustomPropertyDescriptor(CustomProperty property)
            : base(property.Name, GetAttributes(property))
        {
            this.property = property;
        }

        private static Attribute[] GetAttributes(CustomProperty property)
        {
            var l_Attributes = new List<Attribute>
            {
                new CategoryAttribute(property.Category),
                new DescriptionAttribute(property.Description)
            };
            if (property.UseFolderBrowser)
            {
                l_Attributes.Add(new EditorAttribute(typeof(FolderBrowserEditor), typeof(UITypeEditor)));
            }
            return l_Attributes.ToArray();
        }

        public override Type ComponentType
        {
            get { return typeof(CustomPropertyObject); }
        }

        public override bool IsReadOnly
        {
            get { return property.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return property.Value == null ? typeof(String) : property.Value.GetType(); }
        }

        public override bool CanResetValue(Object component)
        {
            return false;
        }

        public override Object GetValue(Object component)
        {
            return property.Value;
        }

        public override void ResetValue(Object component)
        {
        }

        public override void SetValue(Object component, Object value)
        {
            property.Value = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(Object component)
        {
            return false;
        }
    }

    /// <summary>
    ///     Picks the value of a row in a folder browser.
    /// </summary>
    internal class FolderBrowserEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            using (var dialog = new FolderBrowserDialog {SelectedPath = value as String})
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : value;
            }
        }
    }
}
