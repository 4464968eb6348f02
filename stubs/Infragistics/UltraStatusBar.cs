// Stand-in for Infragistics' UltraStatusBar: a StatusStrip whose panels are found by key, and
// which shows a control's status text in its last panel while the mouse is over that control.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode { Default, Fixed, Automatic, Spring, Adjustable }

    public enum PanelStyle { Default, Text, AutoStatusText }

    public enum ViewStyle { Default, Standard, Office2003, Office2007 }

    public class UltraStatusPanel : ToolStripStatusLabel
    {
        private PanelSizingMode modo;

        public UltraStatusPanel()
        {
            AutoSize = true;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        public string Key { get; set; }
        public PanelStyle Style { get; set; }

        public PanelSizingMode SizingMode
        {
            get { return modo; }
            set
            {
                modo = value;
                Spring = value == PanelSizingMode.Spring;
            }
        }
    }

    public class UltraStatusPanelsCollection : List<UltraStatusPanel>
    {
        private readonly UltraStatusBar owner;

        internal UltraStatusPanelsCollection(UltraStatusBar owner) { this.owner = owner; }

        public UltraStatusPanel this[string key]
        {
            get { return Find(p => p.Key == key); }
        }

        public new void AddRange(IEnumerable<UltraStatusPanel> panels)
        {
            foreach (UltraStatusPanel p in panels)
            {
                Add(p);
                p.BorderSides = ToolStripStatusLabelBorderSides.Right;
                owner.Items.Add(p);
            }
        }
    }

    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar()
        {
            Panels = new UltraStatusPanelsCollection(this);
            SizingGrip = false;
        }

        public UltraStatusPanelsCollection Panels { get; private set; }
        /// <summary>
        /// ViewStyle is stored but never read, so the bar looks the same for every style, unlike
        /// UltraStatusBar.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        public void SetStatusBarText(Control control, string text)
        {
            // The text goes to the last panel whatever its Style, while UltraStatusBar shows it in
            // its AutoStatusText panel. Each call adds another pair of handlers rather than
            // replacing the text, so after two calls for one control the handler added later wins
            // on MouseEnter.
            control.MouseEnter += delegate { if (Panels.Count > 0) Panels[Panels.Count - 1].Text = text; };
            control.MouseLeave += delegate { if (Panels.Count > 0) Panels[Panels.Count - 1].Text = ""; };
        }
    }
}
