// Stand-in for Telerik UI for WinForms (commercial, not served here).
// Plain WinForms controls under the Telerik names, with only the members that FolderProtect uses.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    /// <summary>The border of a text box element: Collapsed removes the owner's border.</summary>
    public class BorderPrimitive
    {
        private readonly TextBoxBase owner;
        private ElementVisibility visibility = ElementVisibility.Visible;

        public BorderPrimitive(TextBoxBase owner) { this.owner = owner; }

        public ElementVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                owner.BorderStyle = (value == ElementVisibility.Visible) ? BorderStyle.FixedSingle : BorderStyle.None;
            }
        }
    }

    public class RootRadElement
    {
        public bool ApplyShapeToControl { get; set; }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// Empty in this stub, unlike Telerik, where the theme component loads the Metro theme so that
    /// controls can name it through ThemeName.
    /// </summary>
    public class TelerikMetroTheme : Component { }
}

namespace Telerik.WinControls.UI
{
    public enum MaskType { None, Standard }

    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();
        /// <summary>
        /// ThemeName is only stored here, unlike in Telerik, where setting it applies the named
        /// theme; every control in this stub keeps the plain WinForms look whatever name is set.
        /// </summary>
        public string ThemeName { get; set; }
        public RootRadElement RootElement { get { return rootElement; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Sizes itself to its text by default, as the Telerik label does.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel() { AutoSize = true; }
        public string ThemeName { get; set; }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBoxElement
    {
        private readonly BorderPrimitive border;
        public RadTextBoxElement(TextBoxBase owner) { border = new BorderPrimitive(owner); }
        public BorderPrimitive Border { get { return border; } }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        private readonly RadTextBoxElement textBoxElement;
        public RadTextBox() { textBoxElement = new RadTextBoxElement(this); SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public string ThemeName { get; set; }
        public RadTextBoxElement TextBoxElement { get { return textBoxElement; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Text keeps the prompts and literals of the mask; Value follows TextMaskFormat.
    /// </summary>
    public class RadMaskedEditBox : MaskedTextBox, ISupportInitialize
    {
        public string ThemeName { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseGenericBorderPaint { get; set; }
        public CharacterCasing CharacterCasing { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (CharacterCasing == CharacterCasing.Upper) e.KeyChar = char.ToUpper(e.KeyChar);
            else if (CharacterCasing == CharacterCasing.Lower) e.KeyChar = char.ToLower(e.KeyChar);
            base.OnKeyPress(e);
        }

        public new string Text
        {
            get { return MaskedTextProvider == null ? base.Text : MaskedTextProvider.ToDisplayString(); }
            set { base.Text = value; }
        }

        public object Value
        {
            get { return base.Text; }
            set { base.Text = (value == null) ? "" : value.ToString(); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadListDataItem
    {
        public RadListDataItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }

    /// <summary>The items of a RadDropDownList, kept in the combo box's own list.</summary>
    public class RadListDataItemCollection
    {
        private readonly ComboBox owner;
        public RadListDataItemCollection(ComboBox owner) { this.owner = owner; }
        public int Count { get { return owner.Items.Count; } }
        public RadListDataItem this[int index] { get { return (RadListDataItem)owner.Items[index]; } }
        public void Add(string text) { owner.Items.Add(new RadListDataItem(text)); }
        public void Clear() { owner.Items.Clear(); }
    }

    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        private readonly RadListDataItemCollection items;
        public RadDropDownList() { items = new RadListDataItemCollection(this); DropDownStyle = ComboBoxStyle.DropDownList; }
        public string ThemeName { get; set; }
        public new RadListDataItemCollection Items { get { return items; } }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
