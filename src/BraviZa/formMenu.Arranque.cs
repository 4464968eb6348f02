/*
 * Startup and language part of the main form. On Load it reads the configuration, shows the
 * address and port, and defines the grid columns. It then applies the captions, points the two
 * folder watchers at the configured folders, loads the installed-version list and checks the
 * service. Column titles and captions depend on MainMod.lingua, so they must come after
 * LoadConfigura. When the form closes, a download still running on the shared WebClient is
 * cancelled.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace BraviZa
{
    public partial class formMenu : Form
    {
        /// <summary>
        /// A single WebClient for the whole form; FormClosing cancels it when it is busy.
        /// </summary>
        private WebClient dl = new WebClient();
        private bool reloadVersaoInstalada = false;
        private bool reloadProximaVersao = false;
        /// <summary>
        /// Holds the window title in the chosen language, as setLanguage leaves it.
        /// </summary>
        private string CaptionJanela = "";

        /// <summary>
        /// Only builds the controls; configuration and lists are loaded in formMenu_Load.
        /// </summary>
        public formMenu()
        {
            InitializeComponent();
        }

        #region arranque
        private void formMenu_Load(object sender, EventArgs e)
        {
            MainMod.SetIcon(this);
            // acertacolunasetabs and setLanguage read MainMod.lingua, so the configuration has to
            // be loaded before them.
            MainMod.LoadConfigura();
            ActIPAddressPort();
            acertacolunasetabs();
            setLanguage();
            // Uma pasta vazia ou inválida não é vigiada, como ao gravar a configuração.
            try
            {
                // The Path setter throws on an empty or missing folder. The empty catch keeps the
                // watcher's earlier path and lets loading go on.
                filewatcherVersaoInstalada.Path = MainMod.FolderVersaoInstalada;
            }
            catch { }
            try
            {
                filewatcherProximaVersao.Path = MainMod.FolderProximaVersao;
            }
            catch { }
            LoadVersaoInstalada();
            CheckStatus();
        }

        private void formMenu_Shown(object sender, EventArgs e)
        {
            // Focus is given in Shown rather than Load because a control only takes focus once the
            // form is visible.
            gridVersaoInstalada.Focus();
        }

        private void formMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync is only called while a download is running.
            if (dl.IsBusy)
                dl.CancelAsync();
        }

        private void butFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region idioma
        private void setLanguage()
        {
            // The comparison is exact and case-sensitive, so a lingua such as "pt" or "FR" matches
            // neither branch and keeps the designer's Portuguese captions.
            if (MainMod.lingua == "PT")
            {
                this.Text = "Serviço de Actualizações";
                butFechar.Text = "Fechar";
                butConfiguracoes.Text = "Configurações";
                butLicenca.Text = "Licença";
                // Tab indexes 0 to 2 follow the order in which the designer adds the three tabs.
                ultraTabControl1.Tabs[0].Text = "Versões disponíveis para os utilizadores";
                ultraTabControl1.Tabs[1].Text = "Lista local a aguardar entrada no sistema";
                ultraTabControl1.Tabs[2].Text = "Lista completa para download";
                chkVerLigados2.Text = "Ver apenas os registos ligados";
                chkVerLigados3.Text = "Ver apenas os registos ligados";
                refreshToolStripMenuItem.Text = "Refresh";
                eliminarToolStripMenuItem.Text = "Eliminar";
                disponibilizarToolStripMenuItem.Text = "Disponibilizar";
                refreshToolStripMenuItem1.Text = "Refresh";
                eliminarToolStripMenuItem1.Text = "Eliminar";
                agendarActBDToolStripMenuItem.Text = "Agendar Act. B.D.";
                refreshToolStripMenuItem2.Text = "Refresh";
                downloadToolStripMenuItem.Text = "Download";
            }
            else if (MainMod.lingua == "EN")
            {
                this.Text = "Updates Service";
                butFechar.Text = "Close";
                butConfiguracoes.Text = "Settings";
                butLicenca.Text = "License";
                ultraTabControl1.Tabs[0].Text = "Versions available to users";
                ultraTabControl1.Tabs[1].Text = "Local list waiting to enter the system";
                ultraTabControl1.Tabs[2].Text = "Full list for download";
                chkVerLigados2.Text = "Show only linked records";
                chkVerLigados3.Text = "Show only linked records";
                refreshToolStripMenuItem.Text = "Refresh";
                eliminarToolStripMenuItem.Text = "Delete";
                disponibilizarToolStripMenuItem.Text = "Make available";
                refreshToolStripMenuItem1.Text = "Refresh";
                eliminarToolStripMenuItem1.Text = "Delete";
                agendarActBDToolStripMenuItem.Text = "Schedule DB Update";
                refreshToolStripMenuItem2.Text = "Refresh";
                downloadToolStripMenuItem.Text = "Download";
            }
            // Saved after the captions, so it holds the title of the chosen language, or the
            // designer's title when the language is unknown.
            CaptionJanela = this.Text;
            // O texto do botão do serviço depende do estado do serviço.
            CheckStatus();
        }

        /// <summary>
        /// Define as colunas das três grelhas, pela ordem em que AdicionaLinha passa os valores, com
        /// os títulos no idioma actual.
        /// </summary>
        private void acertacolunasetabs()
        {
            // Any language other than "PT" gets English titles here, while setLanguage leaves
            // unknown languages unchanged. With lingua "FR", for example, the column headers are
            // English and the buttons Portuguese.
            bool pt = MainMod.lingua == "PT";

            // gridVersaoInstalada gets 8 columns, so each of its rows is given 8 values in this
            // order.
            gridVersaoInstalada.DefineColuna("bloqueado", pt ? "Bloq." : "Locked", typeof(int), true);
            gridVersaoInstalada.DefineColuna("icon", "", typeof(Image), true);
            gridVersaoInstalada.DefineColuna("filedesc", pt ? "Descrição" : "Description", typeof(string), true);
            gridVersaoInstalada.DefineColuna("filesize", pt ? "Tamanho (KB)" : "Size (KB)", typeof(long), true);
            gridVersaoInstalada.DefineColuna("filedate", pt ? "Data" : "Date", typeof(DateTime), true);
            gridVersaoInstalada.DefineColuna("filever", pt ? "Versão" : "Version", typeof(string), true);
            gridVersaoInstalada.DefineColuna("filename", pt ? "Ficheiro" : "File", typeof(string), true);
            gridVersaoInstalada.DefineColuna("fullname", "", typeof(string), false);

            // gridProximaVersao gets 21 columns, from check to licensecode, so each of its rows is
            // given 21 values in this order.
            gridProximaVersao.DefineColuna("check", "", typeof(int), true);
            gridProximaVersao.DefineColuna("icon", "", typeof(Image), true);
            gridProximaVersao.DefineColuna("filedesc", pt ? "Descrição" : "Description", typeof(string), true);
            gridProximaVersao.DefineColuna("filesize", pt ? "Tamanho (KB)" : "Size (KB)", typeof(long), true);
            gridProximaVersao.DefineColuna("filedate", pt ? "Data" : "Date", typeof(DateTime), true);
            gridProximaVersao.DefineColuna("filever", pt ? "Versão" : "Version", typeof(string), true);
            gridProximaVersao.DefineColuna("filever1", pt ? "Versão no Servidor" : "Server Version", typeof(string), true);
            gridProximaVersao.DefineColuna("licver", pt ? "Versão da Licença" : "License Version", typeof(string), true);
            gridProximaVersao.DefineColuna("filename", pt ? "Ficheiro" : "File", typeof(string), true);
            gridProximaVersao.DefineColuna("fullname", "", typeof(string), false);
            gridProximaVersao.DefineColuna("status", pt ? "Estado" : "Status", typeof(string), true);
            gridProximaVersao.DefineColuna("appid", "App", typeof(string), true);
            gridProximaVersao.DefineColuna("parent", pt ? "Grupo" : "Group", typeof(string), true);
            gridProximaVersao.DefineColuna("extensao", "", typeof(string), false);
            gridProximaVersao.DefineColuna("sdatahora", "", typeof(string), false);
            gridProximaVersao.DefineColuna("filenamelimpo", "", typeof(string), false);
            gridProximaVersao.DefineColuna("dataactdb", pt ? "Data Act. B.D." : "DB Update Date", typeof(string), true);
            gridProximaVersao.DefineColuna("horaactdb", pt ? "Hora Act. B.D." : "DB Update Hour", typeof(string), true);
            gridProximaVersao.DefineColuna("executado", pt ? "Executado" : "Done", typeof(string), true);
            gridProximaVersao.DefineColuna("Mensagens", pt ? "Mensagens" : "Messages", typeof(string), true);
            gridProximaVersao.DefineColuna("licensecode", "", typeof(string), false);

            // gridListaCompleta gets 10 columns, so each of its rows is given 10 values in this
            // order.
            gridListaCompleta.DefineColuna("dl", "", typeof(int), true);
            gridListaCompleta.DefineColuna("icon", "", typeof(Image), true);
            gridListaCompleta.DefineColuna("filedesc", pt ? "Descrição" : "Description", typeof(string), true);
            gridListaCompleta.DefineColuna("filesize", pt ? "Tamanho (KB)" : "Size (KB)", typeof(long), true);
            gridListaCompleta.DefineColuna("filedate", pt ? "Data" : "Date", typeof(DateTime), true);
            gridListaCompleta.DefineColuna("filever", pt ? "Versão" : "Version", typeof(string), true);
            gridListaCompleta.DefineColuna("filename", pt ? "Ficheiro" : "File", typeof(string), true);
            gridListaCompleta.DefineColuna("extensao", pt ? "Extensão" : "Extension", typeof(string), true);
            gridListaCompleta.DefineColuna("sdatahora", "", typeof(string), false);
            gridListaCompleta.DefineColuna("parent", pt ? "Grupo" : "Group", typeof(string), true);
        }
        #endregion
    }
}
