// Stand-in for the MetroFramework WinForms control library (not served here): only the controls and members the forms use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }
    public enum MetroThemeStyle { Default, Light, Dark }
    public enum MetroLabelWeight { Light, Regular, Bold }
    public enum MetroCheckBoxSize { Small, Medium, Tall }
}
namespace MetroFramework.Controls
{
    /// <summary>A label whose weight picks its font style.</summary>
    public class MetroLabel : Label
    {
        private MetroLabelWeight fontWeight = MetroLabelWeight.Regular;
        public MetroLabelWeight FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; Font = new Font(Font, value == MetroLabelWeight.Bold ? FontStyle.Bold : FontStyle.Regular); }
        }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
    }

    /// <summary>A radio button whose size picks its font size.</summary>
    public class MetroRadioButton : RadioButton
    {
        private MetroCheckBoxSize fontSize = MetroCheckBoxSize.Small;
        public MetroCheckBoxSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = new Font(Font.FontFamily, value == MetroCheckBoxSize.Small ? 8.25F : value == MetroCheckBoxSize.Medium ? 9.75F : 12F, Font.Style); }
        }
        public bool UseCustomBackColor { get; set; }
        public bool UseSelectable { get; set; }
    }

    /// <summary>
    /// A text box with an embedded button raising ButtonClick, an optional clear button and a
    /// watermark shown while the box is empty.
    /// </summary>
    public class MetroTextBox : TextBox
    {
        public delegate void ButClick(object sender, EventArgs e);
        public event ButClick ButtonClick;

        /// <summary>The embedded button.</summary>
        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; }
        }

        private readonly MetroTextButton customButton = new MetroTextButton { Dock = DockStyle.Right, Width = 21, Visible = false, Text = "..." };
        private readonly Button clearButton = new Button { Dock = DockStyle.Right, Width = 21, Visible = false, Text = "x" };
        private readonly Label waterMarkLabel = new Label { Dock = DockStyle.Fill, BackColor = Color.Transparent };

        public MetroTextBox()
        {
            customButton.Click += (s, e) => ButtonClick?.Invoke(this, e);
            clearButton.Click += (s, e) => Text = "";
            waterMarkLabel.Click += (s, e) => Focus();
            Controls.Add(waterMarkLabel);
            Controls.Add(customButton);
            Controls.Add(clearButton);
            WaterMarkColor = Color.Gray;
        }

        public MetroTextButton CustomButton { get { return customButton; } }
        public bool ShowButton { get { return customButton.Visible; } set { customButton.Visible = value; } }
        public bool ShowClearButton { get { return clearButton.Visible; } set { clearButton.Visible = value; } }
        public bool UseSelectable { get; set; }
        public string WaterMark { get { return waterMarkLabel.Text; } set { waterMarkLabel.Text = value; } }
        public Color WaterMarkColor { get { return waterMarkLabel.ForeColor; } set { waterMarkLabel.ForeColor = value; } }
        public Font WaterMarkFont { get { return waterMarkLabel.Font; } set { waterMarkLabel.Font = value; } }

        protected override void OnTextChanged(EventArgs e)
        {
            waterMarkLabel.Visible = TextLength == 0;
            base.OnTextChanged(e);
        }
    }
}
