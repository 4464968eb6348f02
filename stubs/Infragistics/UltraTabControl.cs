// Stand-in for Infragistics' UltraTabControl: one header button per UltraTab, the selected tab's
// page filling the rest, and SelectedTabChanged raised when the user switches tabs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005 }

    /// <summary>
    /// These arguments carry no data in this stub, unlike UltraTabControl's, which name the newly
    /// selected tab and the previously selected one.
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class UltraTabPageControl : Panel
    {
    }

    public class UltraTabSharedControlsPage : UltraTabPageControl
    {
    }

    public class UltraTab
    {
        internal UltraTabControl Owner;
        internal ToolStripButton Header = new ToolStripButton();

        public int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }
        public UltraTabPageControl TabPage { get; set; }
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
    }

    public class UltraTabsCollection : List<UltraTab>
    {
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        /// <summary>
        /// Only AddRange gives a tab its owner and header. A tab added through the inherited Add or
        /// Insert gets neither and never shows, whereas UltraTabControl shows every tab in its Tabs
        /// collection.
        /// </summary>
        public new void AddRange(IEnumerable<UltraTab> tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                Add(tab);
                owner.Liga(tab);
            }
        }
    }

    public class UltraTabControl : Panel, ISupportInitialize
    {
        private readonly ToolStrip cabecalho = new ToolStrip();
        private UltraTab seleccionado;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            cabecalho.Dock = DockStyle.Top;
            cabecalho.GripStyle = ToolStripGripStyle.Hidden;
            cabecalho.LayoutStyle = ToolStripLayoutStyle.Flow;
            Controls.Add(cabecalho);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public UltraTabsCollection Tabs { get; private set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public ViewStyle ViewStyle { get; set; }

        public UltraTab SelectedTab
        {
            get { return seleccionado; }
            set
            {
                if (value == seleccionado)
                    return;
                Mostra(value);
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, new SelectedTabChangedEventArgs());
            }
        }

        internal void Liga(UltraTab tab)
        {
            tab.Owner = this;
            tab.Header.Click += delegate { SelectedTab = tab; };
            cabecalho.Items.Add(tab.Header);
            if (tab.TabPage != null)
            {
                tab.TabPage.Dock = DockStyle.Fill;
                tab.TabPage.Visible = false;
            }
        }

        private void Mostra(UltraTab tab)
        {
            seleccionado = tab;
            foreach (UltraTab t in Tabs)
            {
                t.Header.Checked = t == tab;
                if (t.TabPage != null)
                    t.TabPage.Visible = t == tab;
            }
            if (tab.TabPage != null)
                tab.TabPage.BringToFront();
        }

        public void BeginInit() { }

        public void EndInit()
        {
            // This hides the shared page and every control on it. In UltraTabControl, controls on
            // the SharedControlsPage appear on every tab.
            if (SharedControlsPage != null)
                SharedControlsPage.Visible = false;
            if (seleccionado == null && Tabs.Count > 0)
                Mostra(Tabs[0]);
        }
    }
}
