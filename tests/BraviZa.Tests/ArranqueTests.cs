/*
 * Startup checks for the main window, each against a fresh database. The first opens it with
 * default settings and checks the three tab captions, the status bar's "ip" panel and the start
 * button caption. It also checks that the four buttons sit in the top toolbar dock area, then
 * closes the window. The second stores an English language setting before opening and checks that
 * the captions come out in English.
 */
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace BraviZa.Tests
{
    public class ArranqueTests
    {
        [Fact]
        public void AJanelaAbreComTresTabsOHostEOEstadoDoServicoEFecharFecha()
        {
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                formMenu f = Ui.Abre();
                UltraTabControl tabs = Ui.Controlo<UltraTabControl>(f, "ultraTabControl1");
                Assert.Equal(new[] { "Versões disponíveis para os utilizadores", "Lista local a aguardar entrada no sistema", "Lista completa para download" },
                             tabs.Tabs.Select(t => t.Text));
                // The panel text must begin with this machine's host name followed by a dash; what
                // follows the dash is not checked.
                Assert.StartsWith(Dns.GetHostName() + "-", Ui.Controlo<UltraStatusBar>(f, "ultraStatusBar1").Panels["ip"].Text);
                Assert.Equal("&Iniciar Serviço", Ui.Controlo<Button>(f, "butStartStop").Text);
                foreach (string b in new[] { "butFechar", "butConfiguracoes", "butLicenca", "butStartStop" })
                    Assert.Equal("_formMenu_Toolbars_Dock_Area_Top", Ui.Controlo<Button>(f, b).Parent.Name);

                Ui.Clica(f, "butFechar");
                // Closing may either dispose or only hide the form, so either outcome ends the
                // wait.
                Ui.Espera(() => f.IsDisposed || !f.Visible);
            });
        }

        [Fact]
        public void ComLinguaENAsLegendasSaoInglesas()
        {
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                // The language must be stored before Abre, because the assertions below read
                // captions straight after opening with no refresh.
                Ui.Configura("", "", 1, "EN");
                formMenu f = Ui.Abre();
                Assert.Equal("Updates Service", f.Text);
                Assert.Equal("Close", Ui.Controlo<Button>(f, "butFechar").Text);
                Assert.Equal("&Start Service", Ui.Controlo<Button>(f, "butStartStop").Text);
                Assert.Equal("Full list for download", Ui.Controlo<UltraTabControl>(f, "ultraTabControl1").Tabs[2].Text);
            });
        }
    }
}
