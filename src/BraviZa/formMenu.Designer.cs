using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing;
using System.ServiceProcess;
using Infragistics.Win;





namespace BraviZa
{
    public partial class formMenu : Form
    {
        /// <summary>
        /// Designer-generated layout; the two file watchers raise events on this form's thread
        /// through SynchronizingObject, and timers run at 2000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMenu));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Menu");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ultraTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool1");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ultraTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool2");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ultraTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool4");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool ultraTool4 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool3");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool1");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool2");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool3");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool4 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerTool4");
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pg1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.butLicenca = new System.Windows.Forms.Button();
            this.butStartStop = new System.Windows.Forms.Button();
            this.butEliminarVersaoInstalada = new System.Windows.Forms.Button();
            this.butConfiguracoes = new System.Windows.Forms.Button();
            this.butRefreshVersaoInstalada = new System.Windows.Forms.Button();
            this.butFechar = new System.Windows.Forms.Button();
            this.gridVersaoInstalada = new WinJalridorLib.WinGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.button1 = new System.Windows.Forms.Button();
            this.butAgendaDB = new System.Windows.Forms.Button();
            this.chkVerLigados2 = new System.Windows.Forms.CheckBox();
            this.pg2 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.butDisponibilizar = new System.Windows.Forms.Button();
            this.butEliminarProximaVersao = new System.Windows.Forms.Button();
            this.butRefreshProximaVersao = new System.Windows.Forms.Button();
            this.gridProximaVersao = new WinJalridorLib.WinGrid();
            this.labelInfoProximasVersoes = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.button2 = new System.Windows.Forms.Button();
            this.chkVerLigados3 = new System.Windows.Forms.CheckBox();
            this.lblInfoDownload = new System.Windows.Forms.Label();
            this.pg3 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.butDownloadListaCompleta = new System.Windows.Forms.Button();
            this.butRefreshListaCompleta = new System.Windows.Forms.Button();
            this.gridListaCompleta = new WinJalridorLib.WinGrid();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.imageListVersaoInstalada = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._formMenu_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._formMenu_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._formMenu_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._formMenu_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.filewatcherVersaoInstalada = new System.IO.FileSystemWatcher();
            this.timerVersaoInstalada = new System.Windows.Forms.Timer(this.components);
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.timerServico = new System.Windows.Forms.Timer(this.components);
            this.filewatcherProximaVersao = new System.IO.FileSystemWatcher();
            this.timerProximaVersao = new System.Windows.Forms.Timer(this.components);
            this.imageListProximaVersao = new System.Windows.Forms.ImageList(this.components);
            this.imageListListaCompleta = new System.Windows.Forms.ImageList(this.components);
            this.processShare = new System.Diagnostics.Process();
            this.timerActualizaDB = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.disponibilizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.agendarActBDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filewatcherVersaoInstalada)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filewatcherProximaVersao)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.pg1);
            this.ultraTabPageControl1.Controls.Add(this.butLicenca);
            this.ultraTabPageControl1.Controls.Add(this.butStartStop);
            this.ultraTabPageControl1.Controls.Add(this.butEliminarVersaoInstalada);
            this.ultraTabPageControl1.Controls.Add(this.butConfiguracoes);
            this.ultraTabPageControl1.Controls.Add(this.butRefreshVersaoInstalada);
            this.ultraTabPageControl1.Controls.Add(this.butFechar);
            this.ultraTabPageControl1.Controls.Add(this.gridVersaoInstalada);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 24);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(674, 379);
            // 
            // pg1
            // 
            this.pg1.Location = new System.Drawing.Point(71, 3);
            this.pg1.Name = "pg1";
            this.pg1.Size = new System.Drawing.Size(106, 23);
            this.pg1.TabIndex = 7;
            this.pg1.Text = "[Formatted]";
            this.pg1.Visible = false;
            // 
            // butLicenca
            // 
            this.butLicenca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butLicenca.Image = global::BraviZa.Properties.Resources.hasp3;
            this.butLicenca.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.butLicenca.Location = new System.Drawing.Point(514, 329);
            this.butLicenca.Name = "butLicenca";
            this.butLicenca.Size = new System.Drawing.Size(73, 26);
            this.butLicenca.TabIndex = 5;
            this.butLicenca.Text = "Licença";
            this.butLicenca.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butLicenca.UseVisualStyleBackColor = true;
            this.butLicenca.Click += new System.EventHandler(this.butLicenca_Click);
            // 
            // butStartStop
            // 
            this.butStartStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butStartStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.butStartStop.Location = new System.Drawing.Point(388, 329);
            this.butStartStop.Name = "butStartStop";
            this.butStartStop.Size = new System.Drawing.Size(109, 26);
            this.butStartStop.TabIndex = 6;
            this.butStartStop.Text = "&Iniciar Serviço";
            this.butStartStop.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butStartStop.UseVisualStyleBackColor = true;
            this.butStartStop.Click += new System.EventHandler(this.butStartStop_Click);
            // 
            // butEliminarVersaoInstalada
            // 
            this.butEliminarVersaoInstalada.BackColor = System.Drawing.SystemColors.Control;
            this.butEliminarVersaoInstalada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butEliminarVersaoInstalada.Image = global::BraviZa.Properties.Resources.Eliminar16;
            this.butEliminarVersaoInstalada.Location = new System.Drawing.Point(37, 3);
            this.butEliminarVersaoInstalada.Name = "butEliminarVersaoInstalada";
            this.butEliminarVersaoInstalada.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butEliminarVersaoInstalada, "Eliminar o ficheiro seleccionado");
            this.butEliminarVersaoInstalada.TabIndex = 1;
            this.butEliminarVersaoInstalada.UseVisualStyleBackColor = false;
            this.butEliminarVersaoInstalada.Click += new System.EventHandler(this.butEliminarVersaoInstalada_Click);
            // 
            // butConfiguracoes
            // 
            this.butConfiguracoes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butConfiguracoes.Image = global::BraviZa.Properties.Resources.configuracoes;
            this.butConfiguracoes.Location = new System.Drawing.Point(263, 329);
            this.butConfiguracoes.Name = "butConfiguracoes";
            this.butConfiguracoes.Size = new System.Drawing.Size(110, 26);
            this.butConfiguracoes.TabIndex = 4;
            this.butConfiguracoes.Text = "Configurações";
            this.butConfiguracoes.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butConfiguracoes.UseVisualStyleBackColor = true;
            this.butConfiguracoes.Click += new System.EventHandler(this.butConfiguracoes_Click);
            // 
            // butRefreshVersaoInstalada
            // 
            this.butRefreshVersaoInstalada.BackColor = System.Drawing.SystemColors.Control;
            this.butRefreshVersaoInstalada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butRefreshVersaoInstalada.Image = global::BraviZa.Properties.Resources.refresh1;
            this.butRefreshVersaoInstalada.Location = new System.Drawing.Point(3, 3);
            this.butRefreshVersaoInstalada.Name = "butRefreshVersaoInstalada";
            this.butRefreshVersaoInstalada.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butRefreshVersaoInstalada, "Refrescar a lista de ficheiros");
            this.butRefreshVersaoInstalada.TabIndex = 0;
            this.butRefreshVersaoInstalada.UseVisualStyleBackColor = false;
            this.butRefreshVersaoInstalada.Click += new System.EventHandler(this.butRefreshVersaoInstalada_Click);
            // 
            // butFechar
            // 
            this.butFechar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butFechar.Image = global::BraviZa.Properties.Resources.sair1_16;
            this.butFechar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.butFechar.Location = new System.Drawing.Point(178, 329);
            this.butFechar.Name = "butFechar";
            this.butFechar.Size = new System.Drawing.Size(79, 26);
            this.butFechar.TabIndex = 3;
            this.butFechar.Text = "Fechar";
            this.butFechar.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butFechar.UseVisualStyleBackColor = true;
            this.butFechar.Click += new System.EventHandler(this.butFechar_Click);
            // 
            // gridVersaoInstalada
            // 
            this.gridVersaoInstalada.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridVersaoInstalada.BarraProgresso = null;
            this.gridVersaoInstalada.ConnectionString = "";
            this.gridVersaoInstalada.ImagensNoTamanhoMinimo = true;
            this.gridVersaoInstalada.Location = new System.Drawing.Point(0, 33);
            this.gridVersaoInstalada.MostraMenuContextoChecks = true;
            this.gridVersaoInstalada.MostraMenuContextoImage = true;
            this.gridVersaoInstalada.MultiSelect = false;
            this.gridVersaoInstalada.Name = "gridVersaoInstalada";
            this.gridVersaoInstalada.Size = new System.Drawing.Size(674, 320);
            this.gridVersaoInstalada.SQLGroupBy = "";
            this.gridVersaoInstalada.SQLOrderBy = "";
            this.gridVersaoInstalada.TabelaNumRegisto = null;
            this.gridVersaoInstalada.TabIndex = 2;
            this.gridVersaoInstalada.TipoSQL = "SQL";
            this.gridVersaoInstalada.onGridMouseUp += new WinJalridorLib.GridMouseUpEventHandler(this.gridVersaoInstalada_onGridMouseUp);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.button1);
            this.ultraTabPageControl2.Controls.Add(this.butAgendaDB);
            this.ultraTabPageControl2.Controls.Add(this.chkVerLigados2);
            this.ultraTabPageControl2.Controls.Add(this.pg2);
            this.ultraTabPageControl2.Controls.Add(this.butDisponibilizar);
            this.ultraTabPageControl2.Controls.Add(this.butEliminarProximaVersao);
            this.ultraTabPageControl2.Controls.Add(this.butRefreshProximaVersao);
            this.ultraTabPageControl2.Controls.Add(this.gridProximaVersao);
            this.ultraTabPageControl2.Controls.Add(this.labelInfoProximasVersoes);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(674, 379);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(437, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_3);
            // 
            // butAgendaDB
            // 
            this.butAgendaDB.BackColor = System.Drawing.SystemColors.Control;
            this.butAgendaDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butAgendaDB.Image = global::BraviZa.Properties.Resources.agendadb16;
            this.butAgendaDB.Location = new System.Drawing.Point(106, 3);
            this.butAgendaDB.Name = "butAgendaDB";
            this.butAgendaDB.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butAgendaDB, "Agendar Actualizações de Base de Dados");
            this.butAgendaDB.TabIndex = 11;
            this.butAgendaDB.UseVisualStyleBackColor = false;
            this.butAgendaDB.Click += new System.EventHandler(this.butAgendaDB_Click);
            // 
            // chkVerLigados2
            // 
            this.chkVerLigados2.AutoSize = true;
            this.chkVerLigados2.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkVerLigados2.Enabled = false;
            this.chkVerLigados2.Location = new System.Drawing.Point(501, 6);
            this.chkVerLigados2.Name = "chkVerLigados2";
            this.chkVerLigados2.Size = new System.Drawing.Size(169, 17);
            this.chkVerLigados2.TabIndex = 9;
            this.chkVerLigados2.Text = "Ver apenas os registos ligados";
            this.chkVerLigados2.UseVisualStyleBackColor = true;
            this.chkVerLigados2.Visible = false;
            this.chkVerLigados2.CheckedChanged += new System.EventHandler(this.chkVerLigados2_CheckedChanged);
            // 
            // pg2
            // 
            this.pg2.Location = new System.Drawing.Point(150, 3);
            this.pg2.Name = "pg2";
            this.pg2.Size = new System.Drawing.Size(106, 23);
            this.pg2.TabIndex = 8;
            this.pg2.Text = "[Formatted]";
            this.pg2.Visible = false;
            // 
            // butDisponibilizar
            // 
            this.butDisponibilizar.BackColor = System.Drawing.SystemColors.Control;
            this.butDisponibilizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butDisponibilizar.Image = global::BraviZa.Properties.Resources.disponibilizar16;
            this.butDisponibilizar.Location = new System.Drawing.Point(3, 3);
            this.butDisponibilizar.Name = "butDisponibilizar";
            this.butDisponibilizar.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butDisponibilizar, "Disponibilizar o aplicativo para instalação nos postos");
            this.butDisponibilizar.TabIndex = 0;
            this.butDisponibilizar.UseVisualStyleBackColor = false;
            this.butDisponibilizar.Click += new System.EventHandler(this.butDisponibilizar_Click);
            // 
            // butEliminarProximaVersao
            // 
            this.butEliminarProximaVersao.BackColor = System.Drawing.SystemColors.Control;
            this.butEliminarProximaVersao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butEliminarProximaVersao.Image = global::BraviZa.Properties.Resources.Eliminar16;
            this.butEliminarProximaVersao.Location = new System.Drawing.Point(72, 3);
            this.butEliminarProximaVersao.Name = "butEliminarProximaVersao";
            this.butEliminarProximaVersao.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butEliminarProximaVersao, "Eliminar o ficheiro seleccionado");
            this.butEliminarProximaVersao.TabIndex = 2;
            this.butEliminarProximaVersao.UseVisualStyleBackColor = false;
            this.butEliminarProximaVersao.Click += new System.EventHandler(this.butEliminarProximaVersao_Click);
            // 
            // butRefreshProximaVersao
            // 
            this.butRefreshProximaVersao.BackColor = System.Drawing.SystemColors.Control;
            this.butRefreshProximaVersao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butRefreshProximaVersao.Image = global::BraviZa.Properties.Resources.refresh1;
            this.butRefreshProximaVersao.Location = new System.Drawing.Point(37, 3);
            this.butRefreshProximaVersao.Name = "butRefreshProximaVersao";
            this.butRefreshProximaVersao.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butRefreshProximaVersao, "Refrescar a lista de ficheiros");
            this.butRefreshProximaVersao.TabIndex = 1;
            this.butRefreshProximaVersao.UseVisualStyleBackColor = false;
            this.butRefreshProximaVersao.Click += new System.EventHandler(this.butRefreshProximaVersao_Click);
            // 
            // gridProximaVersao
            // 
            this.gridProximaVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridProximaVersao.BarraProgresso = null;
            this.gridProximaVersao.ConnectionString = "";
            this.gridProximaVersao.ImagensNoTamanhoMinimo = true;
            this.gridProximaVersao.Location = new System.Drawing.Point(0, 35);
            this.gridProximaVersao.MostraMenuContextoChecks = true;
            this.gridProximaVersao.MostraMenuContextoImage = true;
            this.gridProximaVersao.MultiSelect = false;
            this.gridProximaVersao.Name = "gridProximaVersao";
            this.gridProximaVersao.Size = new System.Drawing.Size(674, 344);
            this.gridProximaVersao.SQLGroupBy = "";
            this.gridProximaVersao.SQLOrderBy = "";
            this.gridProximaVersao.TabelaNumRegisto = null;
            this.gridProximaVersao.TabIndex = 3;
            this.gridProximaVersao.TipoSQL = "SQL";
            this.gridProximaVersao.onGridMouseUp += new WinJalridorLib.GridMouseUpEventHandler(this.gridProximaVersao_onGridMouseUp);
            // 
            // labelInfoProximasVersoes
            // 
            this.labelInfoProximasVersoes.Location = new System.Drawing.Point(150, 6);
            this.labelInfoProximasVersoes.Name = "labelInfoProximasVersoes";
            this.labelInfoProximasVersoes.Size = new System.Drawing.Size(345, 20);
            this.labelInfoProximasVersoes.TabIndex = 10;
            this.labelInfoProximasVersoes.Text = " ";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.button2);
            this.ultraTabPageControl3.Controls.Add(this.chkVerLigados3);
            this.ultraTabPageControl3.Controls.Add(this.lblInfoDownload);
            this.ultraTabPageControl3.Controls.Add(this.pg3);
            this.ultraTabPageControl3.Controls.Add(this.butDownloadListaCompleta);
            this.ultraTabPageControl3.Controls.Add(this.butRefreshListaCompleta);
            this.ultraTabPageControl3.Controls.Add(this.gridListaCompleta);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(674, 354);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(411, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // chkVerLigados3
            // 
            this.chkVerLigados3.AutoSize = true;
            this.chkVerLigados3.CheckAlign = System.Drawing.ContentAlignment.BottomRight;
            this.chkVerLigados3.Location = new System.Drawing.Point(501, 6);
            this.chkVerLigados3.Name = "chkVerLigados3";
            this.chkVerLigados3.Size = new System.Drawing.Size(169, 17);
            this.chkVerLigados3.TabIndex = 10;
            this.chkVerLigados3.Text = "Ver apenas os registos ligados";
            this.chkVerLigados3.UseVisualStyleBackColor = true;
            this.chkVerLigados3.Visible = false;
            this.chkVerLigados3.CheckedChanged += new System.EventHandler(this.chkVerLigados3_CheckedChanged);
            // 
            // lblInfoDownload
            // 
            this.lblInfoDownload.Location = new System.Drawing.Point(183, 8);
            this.lblInfoDownload.Name = "lblInfoDownload";
            this.lblInfoDownload.Size = new System.Drawing.Size(321, 17);
            this.lblInfoDownload.TabIndex = 9;
            // 
            // pg3
            // 
            this.pg3.Location = new System.Drawing.Point(71, 3);
            this.pg3.Name = "pg3";
            this.pg3.Size = new System.Drawing.Size(106, 23);
            this.pg3.TabIndex = 8;
            this.pg3.Text = "[Formatted]";
            this.pg3.Visible = false;
            // 
            // butDownloadListaCompleta
            // 
            this.butDownloadListaCompleta.BackColor = System.Drawing.SystemColors.Control;
            this.butDownloadListaCompleta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butDownloadListaCompleta.Image = global::BraviZa.Properties.Resources.download16;
            this.butDownloadListaCompleta.Location = new System.Drawing.Point(37, 3);
            this.butDownloadListaCompleta.Name = "butDownloadListaCompleta";
            this.butDownloadListaCompleta.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butDownloadListaCompleta, "Efectuar download dos ficheiros seleccionados");
            this.butDownloadListaCompleta.TabIndex = 1;
            this.butDownloadListaCompleta.UseVisualStyleBackColor = false;
            this.butDownloadListaCompleta.Click += new System.EventHandler(this.butDownloadListaCompleta_Click);
            // 
            // butRefreshListaCompleta
            // 
            this.butRefreshListaCompleta.BackColor = System.Drawing.SystemColors.Control;
            this.butRefreshListaCompleta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butRefreshListaCompleta.Image = global::BraviZa.Properties.Resources.refresh1;
            this.butRefreshListaCompleta.Location = new System.Drawing.Point(3, 3);
            this.butRefreshListaCompleta.Name = "butRefreshListaCompleta";
            this.butRefreshListaCompleta.Size = new System.Drawing.Size(28, 22);
            this.ultraStatusBar1.SetStatusBarText(this.butRefreshListaCompleta, "Refrescar a lista de ficheiros");
            this.butRefreshListaCompleta.TabIndex = 0;
            this.butRefreshListaCompleta.UseVisualStyleBackColor = false;
            this.butRefreshListaCompleta.Click += new System.EventHandler(this.butRefreshListaCompleta_Click);
            // 
            // gridListaCompleta
            // 
            this.gridListaCompleta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridListaCompleta.BarraProgresso = null;
            this.gridListaCompleta.ConnectionString = "";
            this.gridListaCompleta.ImagensNoTamanhoMinimo = true;
            this.gridListaCompleta.Location = new System.Drawing.Point(0, 31);
            this.gridListaCompleta.MostraMenuContextoChecks = true;
            this.gridListaCompleta.MostraMenuContextoImage = true;
            this.gridListaCompleta.MultiSelect = false;
            this.gridListaCompleta.Name = "gridListaCompleta";
            this.gridListaCompleta.Size = new System.Drawing.Size(674, 322);
            this.gridListaCompleta.SQLGroupBy = "";
            this.gridListaCompleta.SQLOrderBy = "";
            this.gridListaCompleta.TabelaNumRegisto = null;
            this.gridListaCompleta.TabIndex = 2;
            this.gridListaCompleta.TipoSQL = "SQL";
            this.gridListaCompleta.onGridMouseUp += new WinJalridorLib.GridMouseUpEventHandler(this.gridListaCompleta_onGridMouseUp);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "folder aberto.ico");
            this.imageListIcons.Images.SetKeyName(1, "Sair.ico");
            this.imageListIcons.Images.SetKeyName(2, "refresh.ico");
            this.imageListIcons.Images.SetKeyName(3, "Eliminar.ico");
            // 
            // imageListVersaoInstalada
            // 
            this.imageListVersaoInstalada.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListVersaoInstalada.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListVersaoInstalada.TransparentColor = System.Drawing.Color.White;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 30);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(678, 405);
            this.ultraTabControl1.TabIndex = 0;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Versões disponíveis para os utilizadores";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Lista local a aguardar entrada no sistema";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Lista completa para download";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Standard;
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(674, 379);
            // 
            // _formMenu_Toolbars_Dock_Area_Left
            // 
            this._formMenu_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._formMenu_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._formMenu_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._formMenu_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._formMenu_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 30);
            this._formMenu_Toolbars_Dock_Area_Left.Name = "_formMenu_Toolbars_Dock_Area_Left";
            this._formMenu_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 405);
            this._formMenu_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MenuSettings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.MenuSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingSize = new System.Drawing.Size(172, 54);
            ultraTool1.ControlName = "butFechar";
            ultraTool1.InstanceProps.Width = 79;
            ultraTool2.ControlName = "butConfiguracoes";
            ultraTool2.InstanceProps.Width = 110;
            ultraTool3.ControlName = "butLicenca";
            ultraTool4.ControlName = "butStartStop";
            ultraTool4.InstanceProps.Width = 109;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ultraTool1,
            ultraTool2,
            ultraTool3,
            ultraTool4});
            ultraToolbar1.Text = "Menu";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            this.ultraToolbarsManager1.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            controlContainerTool1.ControlName = "butFechar";
            controlContainerTool1.SharedPropsInternal.Caption = "ControlContainerTool1";
            controlContainerTool1.SharedPropsInternal.Width = 79;
            controlContainerTool2.ControlName = "butConfiguracoes";
            controlContainerTool2.SharedPropsInternal.Caption = "ControlContainerTool2";
            controlContainerTool2.SharedPropsInternal.Width = 110;
            controlContainerTool3.ControlName = "butStartStop";
            controlContainerTool3.SharedPropsInternal.Caption = "ControlContainerTool3";
            controlContainerTool3.SharedPropsInternal.Width = 109;
            controlContainerTool4.ControlName = "butLicenca";
            controlContainerTool4.SharedPropsInternal.Caption = "ControlContainerTool4";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool1,
            controlContainerTool2,
            controlContainerTool3,
            controlContainerTool4});
            // 
            // _formMenu_Toolbars_Dock_Area_Right
            // 
            this._formMenu_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._formMenu_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._formMenu_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._formMenu_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._formMenu_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(678, 30);
            this._formMenu_Toolbars_Dock_Area_Right.Name = "_formMenu_Toolbars_Dock_Area_Right";
            this._formMenu_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 405);
            this._formMenu_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _formMenu_Toolbars_Dock_Area_Top
            // 
            this._formMenu_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._formMenu_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._formMenu_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._formMenu_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._formMenu_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._formMenu_Toolbars_Dock_Area_Top.Name = "_formMenu_Toolbars_Dock_Area_Top";
            this._formMenu_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(678, 30);
            this._formMenu_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _formMenu_Toolbars_Dock_Area_Bottom
            // 
            this._formMenu_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._formMenu_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
            this._formMenu_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._formMenu_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._formMenu_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 435);
            this._formMenu_Toolbars_Dock_Area_Bottom.Name = "_formMenu_Toolbars_Dock_Area_Bottom";
            this._formMenu_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(678, 0);
            this._formMenu_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // filewatcherVersaoInstalada
            // 
            this.filewatcherVersaoInstalada.EnableRaisingEvents = true;
            this.filewatcherVersaoInstalada.Filter = "*.exe";
            this.filewatcherVersaoInstalada.NotifyFilter = ((System.IO.NotifyFilters)(((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Size) 
            | System.IO.NotifyFilters.CreationTime)));
            this.filewatcherVersaoInstalada.SynchronizingObject = this;
            this.filewatcherVersaoInstalada.Changed += new System.IO.FileSystemEventHandler(this.filewatcherVersaoInstalada_Changed);
            this.filewatcherVersaoInstalada.Deleted += new System.IO.FileSystemEventHandler(this.filewatcherVersaoInstalada_Deleted);
            // 
            // timerVersaoInstalada
            // 
            this.timerVersaoInstalada.Interval = 2000;
            this.timerVersaoInstalada.Tick += new System.EventHandler(this.timerVersaoInstalada_Tick);
            // 
            // ultraStatusBar1
            // 
            this.ultraStatusBar1.Location = new System.Drawing.Point(0, 435);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            ultraStatusPanel1.Key = "ip";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Fixed;
            ultraStatusPanel2.Key = "files";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Text;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
            this.ultraStatusBar1.Size = new System.Drawing.Size(678, 23);
            this.ultraStatusBar1.TabIndex = 0;
            this.ultraStatusBar1.Text = "ultraStatusBar1";
            this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
            // 
            // serviceController1
            // 
            this.serviceController1.ServiceName = "ActualizacoesServerSrv";
            // 
            // timerServico
            // 
            this.timerServico.Enabled = true;
            this.timerServico.Interval = 2000;
            this.timerServico.Tick += new System.EventHandler(this.timerServico_Tick);
            // 
            // filewatcherProximaVersao
            // 
            this.filewatcherProximaVersao.EnableRaisingEvents = true;
            this.filewatcherProximaVersao.Filter = "*.exe";
            this.filewatcherProximaVersao.NotifyFilter = ((System.IO.NotifyFilters)(((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.Size) 
            | System.IO.NotifyFilters.CreationTime)));
            this.filewatcherProximaVersao.SynchronizingObject = this;
            this.filewatcherProximaVersao.Changed += new System.IO.FileSystemEventHandler(this.filewatcherProximaVersao_Changed);
            this.filewatcherProximaVersao.Deleted += new System.IO.FileSystemEventHandler(this.filewatcherProximaVersao_Deleted);
            // 
            // timerProximaVersao
            // 
            this.timerProximaVersao.Interval = 2000;
            this.timerProximaVersao.Tick += new System.EventHandler(this.timerProximaVersao_Tick);
            // 
            // imageListProximaVersao
            // 
            this.imageListProximaVersao.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListProximaVersao.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListProximaVersao.TransparentColor = System.Drawing.Color.White;
            // 
            // imageListListaCompleta
            // 
            this.imageListListaCompleta.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListListaCompleta.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListListaCompleta.TransparentColor = System.Drawing.Color.White;
            // 
            // processShare
            // 
            this.processShare.StartInfo.Domain = "";
            this.processShare.StartInfo.LoadUserProfile = false;
            this.processShare.StartInfo.Password = null;
            this.processShare.StartInfo.StandardErrorEncoding = null;
            this.processShare.StartInfo.StandardOutputEncoding = null;
            this.processShare.StartInfo.UserName = "";
            this.processShare.SynchronizingObject = this;
            // 
            // timerActualizaDB
            // 
            this.timerActualizaDB.Enabled = true;
            this.timerActualizaDB.Tick += new System.EventHandler(this.timerActualizaDB_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.eliminarToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 48);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::BraviZa.Properties.Resources.refresh1;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // eliminarToolStripMenuItem
            // 
            this.eliminarToolStripMenuItem.Image = global::BraviZa.Properties.Resources.Eliminar16;
            this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
            this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.eliminarToolStripMenuItem.Text = "Eliminar";
            this.eliminarToolStripMenuItem.Click += new System.EventHandler(this.eliminarToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disponibilizarToolStripMenuItem,
            this.refreshToolStripMenuItem1,
            this.eliminarToolStripMenuItem1,
            this.agendarActBDToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(168, 92);
            // 
            // disponibilizarToolStripMenuItem
            // 
            this.disponibilizarToolStripMenuItem.Image = global::BraviZa.Properties.Resources.disponibilizar16;
            this.disponibilizarToolStripMenuItem.Name = "disponibilizarToolStripMenuItem";
            this.disponibilizarToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.disponibilizarToolStripMenuItem.Text = "Disponibilizar";
            this.disponibilizarToolStripMenuItem.Click += new System.EventHandler(this.disponibilizarToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem1
            // 
            this.refreshToolStripMenuItem1.Image = global::BraviZa.Properties.Resources.refresh1;
            this.refreshToolStripMenuItem1.Name = "refreshToolStripMenuItem1";
            this.refreshToolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
            this.refreshToolStripMenuItem1.Text = "Refresh";
            this.refreshToolStripMenuItem1.Click += new System.EventHandler(this.refreshToolStripMenuItem1_Click);
            // 
            // eliminarToolStripMenuItem1
            // 
            this.eliminarToolStripMenuItem1.Image = global::BraviZa.Properties.Resources.Eliminar16;
            this.eliminarToolStripMenuItem1.Name = "eliminarToolStripMenuItem1";
            this.eliminarToolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
            this.eliminarToolStripMenuItem1.Text = "Eliminar";
            this.eliminarToolStripMenuItem1.Click += new System.EventHandler(this.eliminarToolStripMenuItem1_Click);
            // 
            // agendarActBDToolStripMenuItem
            // 
            this.agendarActBDToolStripMenuItem.Image = global::BraviZa.Properties.Resources.agendadb16;
            this.agendarActBDToolStripMenuItem.Name = "agendarActBDToolStripMenuItem";
            this.agendarActBDToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.agendarActBDToolStripMenuItem.Text = "Agendar Act. B.D.";
            this.agendarActBDToolStripMenuItem.Click += new System.EventHandler(this.agendarActBDToolStripMenuItem_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem2,
            this.downloadToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(129, 48);
            // 
            // refreshToolStripMenuItem2
            // 
            this.refreshToolStripMenuItem2.Image = global::BraviZa.Properties.Resources.refresh1;
            this.refreshToolStripMenuItem2.Name = "refreshToolStripMenuItem2";
            this.refreshToolStripMenuItem2.Size = new System.Drawing.Size(128, 22);
            this.refreshToolStripMenuItem2.Text = "Refresh";
            this.refreshToolStripMenuItem2.Click += new System.EventHandler(this.refreshToolStripMenuItem2_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Image = global::BraviZa.Properties.Resources.download16;
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.downloadToolStripMenuItem.Text = "Download";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // formMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 458);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this._formMenu_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._formMenu_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._formMenu_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._formMenu_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.Name = "formMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serviço de Actualizações";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMenu_FormClosing);
            this.Load += new System.EventHandler(this.formMenu_Load);
            this.Shown += new System.EventHandler(this.formMenu_Shown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filewatcherVersaoInstalada)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filewatcherProximaVersao)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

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
