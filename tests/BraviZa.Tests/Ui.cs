using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraviZa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraviZa.Tests
{
    /// <summary>
    /// Runs the program's windows on one UI thread, answers its modal dialogs as a user would, and
    /// gives each test a fresh local database and temporary folders.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> trabalho = new BlockingCollection<Action>();
        private static readonly Queue<Action<Form>> respostas = new Queue<Action<Form>>();
        public static readonly List<string> Mensagens = new List<string>();
        private static Exception erroUi;

        static Ui()
        {
            Thread t = new Thread(() =>
            {
                Application.ThreadException += (s, e) => erroUi = erroUi ?? e.Exception;
                foreach (Action a in trabalho.GetConsumingEnumerable())
                    a();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Runs the test body on the UI thread, with the dialog answerer ticking.</summary>
        public static void Corre(Action corpo)
        {
            Exception erro = null;
            ManualResetEvent fim = new ManualResetEvent(false);
            trabalho.Add(() =>
            {
                erroUi = null;
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
                t.Tick += delegate { Atende(); };
                t.Start();
                try { corpo(); }
                catch (Exception e) { erro = e; }
                finally
                {
                    t.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Dispose();
                    fim.Set();
                }
            });
            fim.WaitOne();
            erro = erro ?? erroUi;
            if (erro != null)
                throw new Exception(erro.Message, erro);
        }

        /// <summary>A fresh local database and configuration, and the defaults in MainMod.</summary>
        public static void BaseNova()
        {
            respostas.Clear();
            Mensagens.Clear();
            File.Delete(MainMod.connLocal.Substring("Data Source=".Length));
            MainMod.lingua = "PT";
            MainMod.FolderVersaoInstalada = MainMod.FolderProximaVersao = MainMod.EnderecoDownloads = "";
            MainMod.SQLServer = MainMod.SQLLogin = MainMod.SQLPassword = "";
            MainMod.HaspServiceVersion = 0;
            MainMod.LoadConfigura();
        }

        /// <summary>Executes SQL on the local database.</summary>
        public static object Sql(string sql)
        {
            SqlCeConnection conn = new SqlCeConnection(MainMod.get_connLocal());
            conn.Open();
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            object r = cmd.ExecuteScalar();
            conn.Close();
            return r;
        }

        /// <summary>A Configura row as the configuration dialog saves it.</summary>
        public static void Configura(string instalada, string proxima, int hasp, string lingua, string downloads = "")
        {
            Sql(string.Format("Insert into Configura (port,FolderVersaoInstalada,FolderProximaVersao,EnderecoDownloads,SQLServer,SQLLogin,SQLPassword,HAspServiceVersion,Language) " +
                "values (0,'{0}','{1}','{2}','127.0.0.1,9','sa','{3}',{4},'{5}')", instalada, proxima, downloads, WinJalridorLib.Efun.EncryptData("x", "password0"), hasp, lingua));
        }

        /// <summary>Starts one of the stand-in servers built beside the tests; Kill ends it.</summary>
        public static System.Diagnostics.Process Servidor(string exe, string argumentos)
        {
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", string.Format("\"{0}\" {1}", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), argumentos))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            p.StandardOutput.ReadLine();
            return p;
        }

        public static string PastaNova()
        {
            string p = Path.Combine(Path.GetTempPath(), "braviza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(p);
            return p;
        }

        /// <summary>The program's main window, created as Program creates it, and shown.</summary>
        public static formMenu Abre()
        {
            formMenu f = new formMenu();
            f.Show();
            Espera(() => f.Visible);
            return f;
        }

        public static T Controlo<T>(Form f, string nome) where T : Control
        {
            return (T)f.Controls.Find(nome, true)[0];
        }

        public static void Clica(Form f, string botao)
        {
            Controlo<Button>(f, botao).PerformClick();
        }

        /// <summary>A left click on the check box of the grid's row, as the mouse gives it.</summary>
        public static void Marca(WinJalridorLib.WinGrid g, int linha)
        {
            System.Drawing.Rectangle r = g.GridBase.GetCellDisplayRectangle(0, linha, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(m, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(g.GridBase, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>The next modal dialog is answered by pressing the button with this text.</summary>
        public static void Responde(string botao)
        {
            respostas.Enqueue(d => Botoes(d).First(b => b.Text.Replace("&", "") == botao).PerformClick());
        }

        /// <summary>The next modal dialog is handed to this action.</summary>
        public static void Responde(Action<Form> accao)
        {
            respostas.Enqueue(accao);
        }

        public static IEnumerable<Button> Botoes(Control c)
        {
            foreach (Control x in c.Controls)
            {
                if (x is Button)
                    yield return (Button)x;
                foreach (Button b in Botoes(x))
                    yield return b;
            }
        }

        private static void Atende()
        {
            Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (d == null || d.Tag as string == "atendido")
                return;
            d.Tag = "atendido";
            Mensagens.Add(string.Join(" ", d.Controls.OfType<Label>().Select(l => l.Text)));
            // Answered after this tick returns, so a dialog that the answer opens is answered too.
            Action<Form> accao = respostas.Count == 0 ? (x => x.Close()) : respostas.Dequeue();
            d.BeginInvoke(new Action(() => accao(d)));
        }

        /// <summary>Pumps the UI until cond holds; fails after the time given.</summary>
        public static void Espera(Func<bool> cond, int ms = 15000)
        {
            DateTime fim = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                Assert.True(DateTime.Now < fim, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Pumps the UI for the time given.</summary>
        public static void Bombeia(int ms)
        {
            DateTime fim = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < fim)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
