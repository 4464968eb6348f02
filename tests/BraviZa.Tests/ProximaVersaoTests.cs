/*
 * Tests of the next-versions tab, each starting from Pastas, which fills new installed and next
 * folders with sample files. AbreTab2 then resets the database and stores configuration with the
 * given Hasp service version. It can also mark one file name as available, then opens the window
 * on tab 2. The tests cover listing, deletion, copying checked files to the installed folder, the
 * warning for Hasp service version 3, scheduling a database update, and what happens when a
 * schedule falls due.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Tab 2: the next versions waiting in the local folder.</summary>
    public class ProximaVersaoTests
    {
        /// <summary>
        /// Set by Pastas and read by AbreTab2 and the assertions, so Pastas must run first in every
        /// test.
        /// </summary>
        private string instalada, proxima, log;

        /// <summary>
        /// A dated wsuporte, a .NET program of group "grupo" (appid ABC), its dated assembly
        /// package and a text file.
        /// </summary>
        private void Pastas()
        {
            instalada = Ui.PastaNova();
            proxima = Ui.PastaNova();
            // The path resolves to a file beside the next folder rather than inside it, so the log
            // is never listed and the grid keeps three rows.
            log = Path.Combine(proxima, "..", Path.GetFileName(proxima) + ".log");
            Ficheiros.Programa(Path.Combine(proxima, "wsuporte2024_05_01_10_30.exe"), "3.1.2");
            Ficheiros.Programa(Path.Combine(proxima, "grupo.exe"), "1.2.3", "ABC;grupo", "Grupo", "C", log);
            Ficheiros.Zip(Path.Combine(proxima, "AssemblyABC2024_05_01_10_30.zip"));
            File.WriteAllText(Path.Combine(proxima, "leia.txt"), "x");
        }

        /// <summary>
        /// A fresh configuration with these folders (and a settings row that makes one file
        /// available), the main window, and tab 2 chosen.
        /// </summary>
        private formMenu AbreTab2(int hasp, out WinGrid g, string disponivel = null)
        {
            Ui.BaseNova();
            Ui.Configura(instalada, proxima, hasp, "PT");
            if (disponivel != null)
                Ui.Sql("Insert into AplicacoesSettings (filename,bloqueado,dl,disp) values ('" + disponivel + "',0,0,1)");
            formMenu f = Ui.Abre();
            UltraTabControl tabs = Ui.Controlo<UltraTabControl>(f, "ultraTabControl1");
            tabs.SelectedTab = tabs.Tabs[1];
            g = Ui.Controlo<WinGrid>(f, "gridProximaVersao");
            return f;
        }

        [Fact]
        public void ListaNomesDatadosEscondeZipsSaltaTxtEAssinalaGruposSemLicenca()
        {
            Pastas();
            Ui.Corre(() =>
            {
                WinGrid g;
                formMenu f = AbreTab2(1, out g, "wsuporte.exe");

                // Four files give three rows: leia.txt is skipped, while the zip is kept as a row
                // but hidden.
                Assert.Equal(3, g.Rows.Count);
                int w = g.Procura("filename", "wsuporte2024_05_01_10_30.exe");
                Assert.Equal(1, (int)g.LeConteudo(w, "check"));
                Assert.Equal("Suporte de Aplicações", g.LeConteudo(w, "filedesc"));
                // The date and time stamp in the file name is parsed into filedate. filenamelimpo
                // drops the stamp, giving wsuporte.exe; for the zip the clean name is also
                // lower-cased, giving assemblyabc.zip.
                Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), g.LeConteudo(w, "filedate"));
                Assert.Equal("wsuporte.exe", g.LeConteudo(w, "filenamelimpo"));
                int z = g.Procura("filename", "AssemblyABC2024_05_01_10_30.zip");
                Assert.Equal("ABC Ficheiros de Suporte", g.LeConteudo(z, "filedesc"));
                Assert.Equal("assemblyabc.zip", g.LeConteudo(z, "filenamelimpo"));
                Assert.True(g.Rows[z].Hidden);
                Assert.False(g.Rows[w].Hidden);
                int p = g.Procura("filename", "grupo.exe");
                Assert.Equal("grupo", g.LeConteudo(p, "parent"));
                Assert.Equal("ABC", g.LeConteudo(p, "appid"));
                Assert.Equal("A Versão da licença está desactualizada!", g.LeConteudo(p, "Mensagens"));
                // grupo.exe is tied to a group with no licence under Hasp version 1. Its row
                // carries the outdated-licence message and a red background, and a general
                // anomalies message is shown as well.
                Assert.Equal(Color.Red, g.Rows[p].Appearance.BackColor);
                Assert.Contains(Ui.Mensagens, m => m.StartsWith("Existem anomalias a nível de versões a disponibilizar."));
            });
        }

        [Fact]
        public void EliminarApagaOFicheiroSeleccionadoDepoisDeConfirmar()
        {
            Pastas();
            Ui.Corre(() =>
            {
                WinGrid g;
                formMenu f = AbreTab2(1, out g);
                // Only the selected row's file is deleted after the "Sim" answer; the dated
                // wsuporte file stays.
                g.SeleccionaLinha(g.Procura("filename", "grupo.exe"));
                Ui.Responde("Sim");
                Ui.Clica(f, "butEliminarProximaVersao");
                Assert.False(File.Exists(Path.Combine(proxima, "grupo.exe")));
                Assert.True(File.Exists(Path.Combine(proxima, "wsuporte2024_05_01_10_30.exe")));
            });
        }

        [Fact]
        public void DisponibilizarCopiaOsMarcadosSemOCarimboEComOsAssemblies()
        {
            Pastas();
            Ui.Corre(() =>
            {
                WinGrid g;
                formMenu f = AbreTab2(1, out g);
                Ui.Marca(g, g.Procura("filename", "wsuporte2024_05_01_10_30.exe"));
                Ui.Marca(g, g.Procura("filename", "grupo.exe"));
                Assert.Equal(1, (int)g.LeConteudo(g.Procura("filename", "grupo.exe"), "check"));
                // Answers for the two dialogs the click raises, in order: Sim to confirm, then OK
                // to the count message.
                Ui.Responde("Sim");
                Ui.Responde("OK");
                Ui.Clica(f, "butDisponibilizar");
                Assert.Equal("Foram Disponibilizados 2 Ficheiros!", Ui.Mensagens.Last());
                // The copies drop the date stamp, so wsuporte.exe is expected. The group's
                // AssemblyABC zip goes along with grupo.exe, yet the message says 2 because only
                // the two checked rows are counted.
                Assert.True(File.Exists(Path.Combine(instalada, "wsuporte.exe")));
                Assert.True(File.Exists(Path.Combine(instalada, "grupo.exe")));
                Assert.True(File.Exists(Path.Combine(instalada, "AssemblyABC.zip")));
            });
        }

        [Fact]
        public void DisponibilizarComHaspService3AvisaPrimeiroQueNaoHaServicoDeLicencas()
        {
            Pastas();
            Ui.Corre(() =>
            {
                WinGrid g;
                formMenu f = AbreTab2(3, out g);
                // Check is set directly instead of through Marca. With Hasp service version 3 the
                // button warns first, and answering Cancelar stops before anything is copied,
                // leaving the installed folder empty.
                g.AlteraConteudo(g.Procura("filename", "grupo.exe"), "check", 1);
                Ui.Responde("Cancelar");
                Ui.Clica(f, "butDisponibilizar");
                Assert.StartsWith("Não foi possível detectar o Serviço de Hasp (Hasp Service Ver.3).", Ui.Mensagens.Last());
                Assert.Empty(Directory.GetFiles(instalada));
            });
        }

        [Fact]
        public void AgendarGravaAAgendaDoGrupoETestaALigacao()
        {
            Pastas();
            // Starts SqlServer.exe with the port and login the dialog below connects to. It is
            // killed in finally even when an assertion fails.
            using (System.Diagnostics.Process sql = Ui.Servidor("SqlServer.exe", "14333 sa pw"))
            {
                try
                {
                    Ui.Corre(() =>
                    {
                        WinGrid g;
                        formMenu f = AbreTab2(1, out g);
                        g.SeleccionaLinha(g.Procura("filename", "grupo.exe"));
                        DateTime amanha = DateTime.Today.AddDays(1);
                        Action<Form, string, string> preenche = (d, servidor, senha) =>
                        {
                            Ui.Controlo<TextBox>(d, "txtServer").Text = servidor;
                            Ui.Controlo<TextBox>(d, "txtLogin").Text = "sa";
                            Ui.Controlo<TextBox>(d, "txtPassword").Text = senha;
                            Ui.Controlo<MonthCalendar>(d, "monthData").SetDate(amanha);
                            Ui.Controlo<ComboBox>(d, "comboHoras").Text = "22:30";
                        };

                        Ui.Responde(d =>
                        {
                            // The first save has an empty server and must be refused with a
                            // message. The second has the right server but a wrong password and
                            // must fail on connecting. The dialog is then closed with no Agenda
                            // row written.
                            preenche(d, "", "pw");
                            Ui.Responde("OK");
                            Ui.Botoes(d).First(b => b.Name == "butGravar").PerformClick();
                            preenche(d, "127.0.0.1,14333", "errada");
                            Ui.Responde("OK");
                            Ui.Botoes(d).First(b => b.Name == "butGravar").PerformClick();
                            d.Close();
                        });
                        Ui.Clica(f, "butAgendaDB");
                        // Count - 2 is the empty-server message, because the connection failure
                        // message came after it.
                        Assert.Equal("Tem que definir o servidor!", Ui.Mensagens[Ui.Mensagens.Count - 2].Trim());
                        Assert.StartsWith("Não foi possivel estabelecer uma ligação ao servidor", Ui.Mensagens.Last());
                        Assert.Equal(0, (int)Ui.Sql("select count(*) from Agenda"));

                        Ui.Responde(d =>
                        {
                            preenche(d, "127.0.0.1,14333", "pw");
                            Ui.Botoes(d).First(b => b.Name == "butGravar").PerformClick();
                        });
                        Ui.Clica(f, "butAgendaDB");
                        // A save with the right password writes an Agenda row keyed by the group,
                        // not the file name, with the chosen day and time. The grid row then shows
                        // them in dataactdb and horaactdb.
                        Assert.Equal(1, (int)Ui.Sql("select count(*) from Agenda where parent='grupo' and hora='22:30' and data='" + amanha.ToString("yyyy-MM-dd") + "'"));
                        int p = g.Procura("filename", "grupo.exe");
                        Assert.Equal(amanha.ToString("yyyy-MM-dd"), g.LeConteudo(p, "dataactdb"));
                        Assert.Equal("22:30", g.LeConteudo(p, "horaactdb"));

                        string[] visto = null;
                        Ui.Responde(d =>
                        {
                            // Reopening the dialog must show the stored server, login, time and
                            // date; the password is not read back here.
                            visto = new[] { Ui.Controlo<TextBox>(d, "txtServer").Text, Ui.Controlo<TextBox>(d, "txtLogin").Text, Ui.Controlo<ComboBox>(d, "comboHoras").Text,
                                            Ui.Controlo<MonthCalendar>(d, "monthData").SelectionStart.ToString("yyyy-MM-dd") };
                            d.Close();
                        });
                        Ui.Clica(f, "butAgendaDB");
                        Assert.Equal(new[] { "127.0.0.1,14333", "sa", "22:30", amanha.ToString("yyyy-MM-dd") }, visto);
                    });
                }
                finally
                {
                    sql.Kill();
                }
            }
        }

        [Fact]
        public void AgendaVencidaCorreOProgramaComActChkEParaNaLicenca()
        {
            Pastas();
            Ui.Corre(() =>
            {
                WinGrid g;
                formMenu f = AbreTab2(1, out g);
                // An entry for today at midnight is already due, so grupo.exe is run and writes
                // ACT_CHK to its log. It must never get to ACT_DB, the entry must stay not
                // executed, and nothing must be copied to the installed folder.
                Ui.Sql("Insert into Agenda (parent,data,hora,executado,server,login,password,winauth) values ('grupo','" +
                       DateTime.Today.ToString("yyyy-MM-dd") + "','00:00',0,'127.0.0.1,14333','sa','pw',0)");
                Ui.Espera(() => File.Exists(log) && File.ReadAllText(log).Contains("<@>ACT_CHK"));
                // Pumps messages for a further second, so that a late ACT_DB step would have time
                // to reach the log before it is checked.
                Ui.Bombeia(1000);
                Assert.DoesNotContain("<@>ACT_DB", File.ReadAllText(log));
                Assert.Equal(0, Convert.ToInt32(Ui.Sql("select executado from Agenda where parent='grupo'")));
                Assert.False(File.Exists(Path.Combine(instalada, "grupo.exe")));
            });
        }
    }
}
