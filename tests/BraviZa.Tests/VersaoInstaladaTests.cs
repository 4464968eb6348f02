/*
 * Tests of the installed-versions tab. Opening lists only the .exe files with their version
 * details; known names such as wsuporte.exe and irs.exe get a fixed description, and each listed
 * file gets an AplicacoesSettings row. A file added later appears after the refresh button, while
 * a file deleted from disk leaves the grid with no click. The delete button asks for confirmation:
 * Não keeps the file, Sim removes both the file and its row.
 */
using System.IO;
using System.Linq;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Tab 1: the versions installed for the users.</summary>
    public class VersaoInstaladaTests
    {
        [Fact]
        public void ListaOsExeRegistaOsRefreshRelêEUmFicheiroApagadoSaiDaGrelha()
        {
            string pasta = Ui.PastaNova();
            Ficheiros.Programa(Path.Combine(pasta, "prog.exe"), "1.2.3", descricao: "Programa de teste");
            Ficheiros.Programa(Path.Combine(pasta, "wsuporte.exe"), "2.0.1");
            File.WriteAllText(Path.Combine(pasta, "leia.txt"), "x");
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                Ui.Configura(pasta, "", 1, "PT");
                formMenu f = Ui.Abre();
                WinGrid g = Ui.Controlo<WinGrid>(f, "gridVersaoInstalada");
                // Two rows: leia.txt is not an executable and is skipped.
                Assert.Equal(2, g.Rows.Count);
                int p = g.Procura("filename", "prog.exe");
                Assert.Equal("Programa de teste", g.LeConteudo(p, "filedesc"));
                Assert.Equal("1.2.3", g.LeConteudo(p, "filever"));
                Assert.Equal("Suporte de Aplicações", g.LeConteudo(g.Procura("filename", "wsuporte.exe"), "filedesc"));
                // Both listed programs must have been registered in AplicacoesSettings when the
                // grid was filled.
                Assert.Equal(2, (int)Ui.Sql("select count(*) from AplicacoesSettings where filename in ('prog.exe','wsuporte.exe')"));

                Ficheiros.Programa(Path.Combine(pasta, "irs.exe"), "1.0.0");
                Ui.Clica(f, "butRefreshVersaoInstalada");
                Assert.Equal("Tabela de IRS", g.LeConteudo(g.Procura("filename", "irs.exe"), "filedesc"));

                File.Delete(Path.Combine(pasta, "prog.exe"));
                // No refresh is clicked here, so the grid has to notice the deletion itself. The
                // remaining two rows are wsuporte.exe and irs.exe.
                Ui.Espera(() => g.Procura("filename", "prog.exe") < 0);
                Assert.Equal(2, g.Rows.Count);
            });
        }

        [Fact]
        public void EliminarPerguntaSimApagaNaoMantem()
        {
            string pasta = Ui.PastaNova();
            Ficheiros.Programa(Path.Combine(pasta, "prog.exe"), "1.2.3");
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                Ui.Configura(pasta, "", 1, "PT");
                formMenu f = Ui.Abre();
                WinGrid g = Ui.Controlo<WinGrid>(f, "gridVersaoInstalada");
                g.SeleccionaLinha(0);

                Ui.Responde("Não");
                Ui.Clica(f, "butEliminarVersaoInstalada");
                Assert.True(File.Exists(Path.Combine(pasta, "prog.exe")));
                Assert.Contains("Confirma a eliminação do aplicativo (prog.exe)", Ui.Mensagens.Last());

                Ui.Responde("Sim");
                Ui.Clica(f, "butEliminarVersaoInstalada");
                Assert.False(File.Exists(Path.Combine(pasta, "prog.exe")));
                // The file is gone at once, but the grid only empties later, hence the wait.
                Ui.Espera(() => g.Rows.Count == 0);
            });
        }
    }
}
