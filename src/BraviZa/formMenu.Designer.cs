namespace BraviZa
{
    partial class formMenu
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pg1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pg2;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pg3;
        private System.Windows.Forms.Button butLicenca;
        private System.Windows.Forms.Button butStartStop;
        private System.Windows.Forms.Button butEliminarVersaoInstalada;
        private System.Windows.Forms.Button butConfiguracoes;
        private System.Windows.Forms.Button butRefreshVersaoInstalada;
        private System.Windows.Forms.Button butFechar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button butAgendaDB;
        private System.Windows.Forms.Button butDisponibilizar;
        private System.Windows.Forms.Button butEliminarProximaVersao;
        private System.Windows.Forms.Button butRefreshProximaVersao;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button butDownloadListaCompleta;
        private System.Windows.Forms.Button butRefreshListaCompleta;
        private System.Windows.Forms.CheckBox chkVerLigados2;
        private System.Windows.Forms.CheckBox chkVerLigados3;
        private System.Windows.Forms.Label labelInfoProximasVersoes;
        private System.Windows.Forms.Label lblInfoDownload;
        private WinJalridorLib.WinGrid gridVersaoInstalada;
        private WinJalridorLib.WinGrid gridProximaVersao;
        private WinJalridorLib.WinGrid gridListaCompleta;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.ImageList imageListVersaoInstalada;
        private System.Windows.Forms.ImageList imageListProximaVersao;
        private System.Windows.Forms.ImageList imageListListaCompleta;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formMenu_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formMenu_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formMenu_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formMenu_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
        private System.IO.FileSystemWatcher filewatcherVersaoInstalada;
        private System.IO.FileSystemWatcher filewatcherProximaVersao;
        private System.Windows.Forms.Timer timerVersaoInstalada;
        private System.Windows.Forms.Timer timerProximaVersao;
        private System.Windows.Forms.Timer timerServico;
        private System.Windows.Forms.Timer timerActualizaDB;
        private System.ServiceProcess.ServiceController serviceController1;
        private System.Diagnostics.Process processShare;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eliminarToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem disponibilizarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eliminarToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem agendarActBDToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
    }
}
