// Stand-in for Infragistics' UltraToolbarsManager: at EndInit it moves the controls that its
// toolbars' ControlContainerTools name into its top dock area, in the toolbar's order.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom }

    public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars, TextOnlyAlways, ImageAndText }

    public enum RuntimeCustomizationOptions { Default, None }

    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003 }

    public class ToolPropsSettings
    {
        public string Caption { get; set; }
        public int Width { get; set; }
    }

    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
            InstanceProps = new ToolPropsSettings();
            SharedPropsInternal = new ToolPropsSettings();
        }

        public string Key { get; private set; }
        public ToolPropsSettings InstanceProps { get; private set; }
        public ToolPropsSettings SharedPropsInternal { get; private set; }
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }

        public string ControlName { get; set; }
    }

    public class ToolsCollection : List<ToolBase>
    {
    }

    public class UltraToolbar
    {
        public UltraToolbar(string key)
        {
            Key = key;
            NonInheritedTools = new ToolsCollection();
        }

        public string Key { get; private set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Size FloatingSize { get; set; }
        public ToolsCollection NonInheritedTools { get; private set; }
        public string Text { get; set; }
    }

    public class MenuSettings
    {
        public DefaultableBoolean IsSideStripVisible { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
    }

    public class UltraToolbarsDockArea : FlowLayoutPanel
    {
        private DockedPosition posicao;

        public DockedPosition DockedPosition
        {
            get { return posicao; }
            set
            {
                posicao = value;
                Dock = (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
                AutoSize = true;
            }
        }

        public UltraToolbarsManager ToolbarsManager { get; set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
            Toolbars = new List<UltraToolbar>();
            Tools = new ToolsCollection();
            MenuSettings = new MenuSettings();
            ToolbarSettings = new ToolbarSettings();
        }

        public int DesignerFlags { get; set; }
        public ContainerControl DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public bool LockToolbars { get; set; }
        public MenuSettings MenuSettings { get; private set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public ToolbarStyle Style { get; set; }
        public List<UltraToolbar> Toolbars { get; private set; }
        public ToolbarSettings ToolbarSettings { get; private set; }
        public ToolsCollection Tools { get; private set; }

        public void BeginInit() { }

        /// <summary>
        /// Only ControlContainerTool entries take effect. Other tools draw nothing, DockedRow,
        /// DockedColumn, FloatingSize and the settings objects are never read, and no toolbar is
        /// placed in a left, right or bottom area. UltraToolbarsManager draws all of these tools
        /// where their toolbars are docked.
        /// </summary>
        public void EndInit()
        {
            if (DockWithinContainer == null)
                return;
            UltraToolbarsDockArea topo = null;
            foreach (Control c in DockWithinContainer.Controls)
            {
                UltraToolbarsDockArea area = c as UltraToolbarsDockArea;
                if (area != null && area.ToolbarsManager == this && area.DockedPosition == DockedPosition.Top)
                    topo = area;
            }
            if (topo == null)
                return;
            foreach (UltraToolbar barra in Toolbars)
            {
                foreach (ToolBase tool in barra.NonInheritedTools)
                {
                    ControlContainerTool cct = tool as ControlContainerTool;
                    if (cct == null)
                        continue;
                    Control[] achados = DockWithinContainer.Controls.Find(cct.ControlName, true);
                    if (achados.Length > 0)
                        topo.Controls.Add(achados[0]);
                }
            }
        }
    }
}
