/*
 * Compares the next-versions folder with the versions served by the updates web service. While the
 * service is not running, the three local files still list, with an empty server version. Once
 * Actualizacoes.exe serves a folder, a refresh fills filever1 with the server's version. Status is
 * set to 1 where that version is newer, and a file the server lacks keeps both columns empty.
 */
using System.Diagnostics;
using System.IO;
using Infragistics.Win.UltraWinTabControl;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Tab 2's server versions, from the updates web service.</summary>
    public class VersaoServidorTests
    {
        [Fact]
        public void AVersaoNoServidorMaisNovaMarcaOEstadoUmEOQueOServidorNaoTemFicaEmBranco()
        {
            string proxima = Ui.PastaNova(), servidor = Ui.PastaNova();
            Ficheiros.Programa(Path.Combine(proxima, "prog.exe"), "1.2.3");
            Ficheiros.Programa(Path.Combine(proxima, "outro.exe"), "1.0.0");
            Ficheiros.Programa(Path.Combine(proxima, "antigo.exe"), "1.10.0");
            Ficheiros.Programa(Path.Combine(servidor, "prog.exe"), "1.3.0");
            Ficheiros.Programa(Path.Combine(servidor, "antigo.exe"), "1.9.0");
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                // The installed folder is a fresh empty one; only the next-versions folder and the
                // service address matter here.
                Ui.Configura(Ui.PastaNova(), proxima, 1, "PT", "http://127.0.0.1:8731");
                formMenu f = Ui.Abre();
                UltraTabControl tabs = Ui.Controlo<UltraTabControl>(f, "ultraTabControl1");
                tabs.SelectedTab = tabs.Tabs[1];
                WinGrid g = Ui.Controlo<WinGrid>(f, "gridProximaVersao");
                // Without the web service the files are still listed.
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal("", g.LeConteudo(g.Procura("filename", "prog.exe"), "filever1").ToString());

                Process ws = Ui.Servidor("Actualizacoes.exe", "8731 \"" + servidor + "\"");
                try
                {
                    // The grid was filled before the service started, so the refresh must be
                    // clicked now. The server column fills in later, hence the wait.
                    Ui.Clica(f, "butRefreshProximaVersao");
                    Ui.Espera(() => g.LeConteudo(g.Procura("filename", "prog.exe"), "filever1").ToString() == "1.3.0");
                    // Local 1.2.3 against server 1.3.0: the second part is 2 against 3, so the
                    // server copy is newer and status is "1".
                    Assert.Equal("1", g.LeConteudo(g.Procura("filename", "prog.exe"), "status"));
                    // 1.9.0 on the server is older than 1.10.0 here: the parts compare as numbers.
                    int a = g.Procura("filename", "antigo.exe");
                    Assert.Equal("1.9.0", g.LeConteudo(a, "filever1"));
                    Assert.Equal("", g.LeConteudo(a, "status").ToString());
                    int o = g.Procura("filename", "outro.exe");
                    Assert.Equal("", g.LeConteudo(o, "filever1").ToString());
                    Assert.Equal("", g.LeConteudo(o, "status").ToString());
                }
                finally
                {
                    // Killed in finally so the service process does not outlive a failed
                    // assertion.
                    ws.Kill();
                }
            });
        }
    }
}
