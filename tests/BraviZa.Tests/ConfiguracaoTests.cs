/*
 * Drives the settings dialog from the main window. An OK pass fills every field, and the test
 * reads the single Configura row back. The password must be stored changed, yet DecryptData with
 * the given key must return the typed text. The window must switch to English captions and list
 * the newly configured installed folder, including a file copied in afterwards. A second pass
 * reopens the dialog, checks it shows the saved values, changes a folder and cancels; the stored
 * folder and the grid must stay as they were.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using BraviZa;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Configurações: the dialog, the single Configura row and what follows a save.</summary>
    public class ConfiguracaoTests
    {
        [Fact]
        public void OKGravaAConfiguracaoMudaOIdiomaEAsPastasCancelarNaoMudaNada()
        {
            string instalada = Ui.PastaNova(), proxima = Ui.PastaNova();
            Ficheiros.Programa(Path.Combine(instalada, "prog.exe"), "1.2.3");
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                formMenu f = Ui.Abre();
                WinGrid g = Ui.Controlo<WinGrid>(f, "gridVersaoInstalada");
                // Before any configuration the installed-versions grid is empty, even though the
                // folder already holds prog.exe.
                Assert.Equal(0, g.Rows.Count);

                Ui.Responde(d =>
                {
                    formConfigura c = (formConfigura)d;
                    c.txtFolderVersaoInstalada.Text = instalada;
                    c.txtFolderProximaVersao.Text = proxima;
                    c.txtEnderecoDownload.Text = "http://127.0.0.1:8731";
                    c.txtServer.Text = "127.0.0.1,9";
                    c.txtLogin.Text = "sa";
                    c.txtPassword.Text = "segredo";
                    c.eselHaspServiceVersion.Chave = 1;
                    c.eselLingua.Chave = "EN";
                    Ui.Botoes(d).First(b => b.Text == "&OK").PerformClick();
                });
                Ui.Clica(f, "butConfiguracoes");

                // Saving must leave exactly one row, so count(*) is checked against 1 rather than
                // merely being non-zero.
                Assert.Equal(1, (int)Ui.Sql("select count(*) from Configura"));
                Assert.Equal(instalada, Ui.Sql("select FolderVersaoInstalada from Configura"));
                Assert.Equal("EN", Ui.Sql("select Language from Configura"));
                Assert.Equal(1, Convert.ToInt32(Ui.Sql("select HAspServiceVersion from Configura")));
                string senha = (string)Ui.Sql("select SQLPassword from Configura");
                Assert.NotEqual("segredo", senha);
                Assert.Equal("segredo", Efun.DecryptData(senha, "password0"));
                Assert.Equal("Updates Service", f.Text);
                Assert.Equal("Description", g.GridBase.Columns["filedesc"].HeaderText);
                // After OK the grid shows prog.exe from the new folder without a manual refresh.
                // The copied novo.exe appears later on its own, hence the wait rather than an
                // immediate check.
                Assert.Equal(1, g.Rows.Count);
                File.Copy(Path.Combine(instalada, "prog.exe"), Path.Combine(instalada, "novo.exe"));
                Ui.Espera(() => g.Rows.Count == 2);

                string[] visto = null;
                Ui.Responde(d =>
                {
                    formConfigura c = (formConfigura)d;
                    // Values are captured inside the handler because Cancel closes the dialog. The
                    // type name ending in _EN shows the English variant of the dialog is the one
                    // opened.
                    visto = new[] { d.GetType().Name, c.txtFolderVersaoInstalada.Text, c.txtPassword.Text, c.eselLingua.Chave.ToString(), c.eselHaspServiceVersion.Chave.ToString() };
                    c.txtFolderVersaoInstalada.Text = proxima;
                    Ui.Botoes(d).First(b => b.Text == "&Cancel").PerformClick();
                });
                Ui.Clica(f, "butConfiguracoes");
                Assert.Equal(new[] { "formConfigura_EN", instalada, "segredo", "EN", "1" }, visto);
                // Cancel leaves the row as saved, even though the folder box had been changed to
                // the other folder.
                Assert.Equal(instalada, Ui.Sql("select FolderVersaoInstalada from Configura"));
                Assert.Equal(2, g.Rows.Count);
            });
        }
    }
}
