/*
 * Applies downloaded next-version packages for each application group and then copies their files
 * into the installed-version folder. The update steps run the group's own executable with a
 * delimited command line and wait for it to finish before continuing. The images and tax-table
 * steps also record the package name they applied in the local agenda table, so the next run only
 * picks a package that sorts after it. PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados colours
 * the next-version grid rows and returns a flag, and Disponibiliza uses the same grid rows to
 * decide which files to copy. The rest forwards right-click context-menu actions on the three
 * grids to their button handlers.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;
using System.Diagnostics;
using WinJalridorLib;
using C1.C1Zip;


namespace BraviZa
{
    public partial class formMenu : Form
    {
        /// <summary>
        /// Deletes every file in the top level of dir and leaves subdirectories alone.
        /// </summary>
        private void CleanDirectory(string dir)
        {
            DirectoryInfo d = new DirectoryInfo(dir);
            foreach (FileInfo f in d.GetFiles("*.*"))
            {
                // A file that cannot be deleted is skipped silently, so the loop still visits the
                // remaining files.
                try
                {
                    f.Delete();
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns true only when the version resource's LegalTrademarks field, trimmed and
        /// uppercased, is exactly "C". The callers use this result to choose between running an
        /// executable in place and running a copy from the temp subfolder.
        /// </summary>
        private bool isFileDotNet(string filename)
        {
            bool r = false;

            FileVersionInfo fileVerInfo = FileVersionInfo.GetVersionInfo(filename);
            if (fileVerInfo.LegalTrademarks.Trim().ToUpper() == "C")
            {
                r = true;
            }
            return r;
        }

        /// <summary>
        /// Reads the application id from the first ';'-separated part of the ProductName version
        /// field. For example, a ProductName of " abc;xyz " gives "ABC". If the trimmed ProductName
        /// has 3 characters or fewer, or the split fails, the result is an empty string.
        /// </summary>
        private string GetAppIDFromFile(string filename)
        {
            string r = "";

            FileVersionInfo fileVerInfo = FileVersionInfo.GetVersionInfo(filename);
            if (fileVerInfo.ProductName.Trim().Length > 3)
            {
                try
                {
                    string[] sep = { ";" };
                    // RemoveEmptyEntries skips leading separators, so ";;abc;x" still yields "abc"
                    // as the first element.
                    string[] s = fileVerInfo.ProductName.Trim().Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    r = s[0];
                }
                catch { }
            }
            return r.ToUpper().Trim();
        }


        /// <summary>
        /// Runs the group's executable from the next-version folder in database-update mode and
        /// blocks until it exits. The UI label is updated and refreshed first because this thread
        /// is busy while it waits.
        /// </summary>
        private void ActualizaDB(string parent, string server, string login, string password, int winauth)
        {
            string path = MainMod.FolderProximaVersao;

            if (MainMod.lingua=="PT")
            {
                labelInfoProximasVersoes.Text = String.Format("Actualizando Base de dados {0}", parent);
            }
            else if (MainMod.lingua=="EN")
            {
                labelInfoProximasVersoes.Text = String.Format("Updating database fields {0}", parent);
            }
            labelInfoProximasVersoes.Refresh();

            string filename = String.Format("{0}\\{1}.exe", MainMod.FolderProximaVersao, parent);
            // The arguments are positional fields wrapped in "<@>" delimiters. With server S1 and
            // winauth 1, the result starts "<@>ACT_DB<@>S1<@>1<@>" and is followed by the login
            // and password fields.
            string strCommandLine = "<@>ACT_DB<@>{0}<@>{1}<@>{2}<@>{3}<@>";
            strCommandLine = String.Format(strCommandLine, server, winauth, login, password);

            // VERIFICA SE O FICHEIRO É DOTNET
            if (isFileDotNet(filename))
            {
                // When the file passes isFileDotNet, CreateTempDotNetFile is called with the
                // original path. The process is then launched from FolderProximaVersao\temp and
                // uses that folder as its working directory.
                path = string.Format("{0}\\temp", MainMod.FolderProximaVersao);
                CreateTempDotNetFile(filename);
                filename = String.Format("{0}\\temp\\{1}.exe", MainMod.FolderProximaVersao, parent);
            }

            Process p = new Process();
            p.StartInfo.FileName = filename;
            p.StartInfo.Arguments = strCommandLine;
            p.StartInfo.WorkingDirectory = path;
            // UseShellExecute must be false to start the file directly with LoadUserProfile;
            // WaitForExit makes each update finish before the caller moves on.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.LoadUserProfile = true;
            p.Start();
            p.WaitForExit();
        }

        /// <summary>
        /// Applies at most one official-images package per call. It picks a zip whose name sorts
        /// after the last applied id and hands it to the group's executable under a fixed name. It
        /// then stores that zip's name in agenda.ultimagensoficiais for the parent.
        /// </summary>
        private void ActualizaImagensOficiais(string parent, string appid, string server, string login, string password, int winauth, string ultimagensoficiais)
        {
            string path = MainMod.FolderProximaVersao;

            if (MainMod.lingua=="PT")
            {
                labelInfoProximasVersoes.Text = String.Format("Actualizando Imagens Oficiais {0}", parent);
            }
            else if (MainMod.lingua=="EN")
            {
                labelInfoProximasVersoes.Text = String.Format("Updating Oficial Images {0}", parent);
            }
            labelInfoProximasVersoes.Refresh();

            string filename = String.Format("{0}\\{1}.exe", MainMod.FolderProximaVersao, parent);
            string strCommandLine = "<@>ACT_IMG<@>{0}<@>{1}<@>{2}<@>{3}<@>";
            strCommandLine = String.Format(strCommandLine, server, winauth, login, password);

            // VERIFICA SE O FICHEIRO É DOTNET
            if (isFileDotNet(filename))
            {
                path = string.Format("{0}\\temp", MainMod.FolderProximaVersao);
                CreateTempDotNetFile(filename);
                filename = String.Format("{0}\\temp\\{1}.exe", MainMod.FolderProximaVersao, parent);
            }


            DirectoryInfo d = new DirectoryInfo(MainMod.FolderProximaVersao);
            // Only zips named imagensoficiais + appid + anything are considered. For example, with
            // appid ABC, both imagensoficiaisABC.zip and imagensoficiaisABC2.zip match.
            foreach (FileInfo z in d.GetFiles(String.Format("imagensoficiais{0}*.zip", appid)))
            {
                string idImagensOficiais = Path.GetFileNameWithoutExtension(z.Name);

                // String.Compare is culture-sensitive and works on the file name without
                // extension. With ultimagensoficiais "imagensoficiaisABC1", a file named
                // "imagensoficiaisABC2" gives x > 0 and is applied, while "imagensoficiaisABC1"
                // itself is skipped.
                int x = String.Compare(idImagensOficiais, ultimagensoficiais);
                if (x > 0)
                {
                    // The package is copied under the fixed name imagensoficiais + appid + .zip
                    // into the same folder the executable runs from, overwriting any earlier copy.
                    string zipfilename = String.Format("{0}\\imagensoficiais{1}.zip", path, appid);
                    System.IO.File.Copy(z.FullName, zipfilename, true);

                    Process p = new Process();
                    p.StartInfo.FileName = filename;
                    p.StartInfo.Arguments = strCommandLine;
                    p.StartInfo.WorkingDirectory = path;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.LoadUserProfile = true;
                    p.Start();
                    p.WaitForExit();

                    // The fixed-name copy is removed once the executable has exited; the
                    // downloaded zip stays in the next-version folder.
                    System.IO.File.Delete(zipfilename);

                    // The applied id is written only after the executable returns, so a crash
                    // before this point leaves ultimagensoficiais unchanged and the same package
                    // is chosen again next time.
                    SqlCeConnection connAgenda = new SqlCeConnection(MainMod.connLocal);
                    connAgenda.Open();
                    SqlCeCommand cmdAgenda = new SqlCeCommand();
                    cmdAgenda.Connection = connAgenda;
                    cmdAgenda.CommandText = "Update agenda set ultimagensoficiais=@ultimagensoficiais where parent=@parent";
                    cmdAgenda.Parameters.AddWithValue("@ultimagensoficiais", idImagensOficiais);
                    cmdAgenda.Parameters.AddWithValue("@parent", parent);
                    cmdAgenda.ExecuteNonQuery();
                    cmdAgenda.Dispose();
                    connAgenda.Close();
                    connAgenda.Dispose();

                    // Stops after the first qualifying zip in enumeration order, so several newer
                    // packages need several calls.
                    break;
                }
            }
        }


        /// <summary>
        /// Applies at most one irs*.zip package newer than ultirs. Each entry is checked before the
        /// zip is extracted into the next-version folder. The group's executable then runs in
        /// tax-table mode, and afterwards irs.mdb is deleted and the zip's name is stored in
        /// agenda.ultirs for the parent.
        /// </summary>
        private void ActualizaIRS(string parent, string appid, string server, string login, string password, int winauth, string ultirs)
        {
            if (MainMod.lingua=="PT")
            { 
                labelInfoProximasVersoes.Text = String.Format("Actualizando Tabela de IRS {0}", parent);
            }
            else if (MainMod.lingua=="EN")
            {
                labelInfoProximasVersoes.Text = String.Format("Updating Income tax Table {0}", parent);
            }
            labelInfoProximasVersoes.Refresh();

            string filename = String.Format("{0}\\{1}.exe", MainMod.FolderProximaVersao, parent);
            string strCommandLine = "<@>ACT_IRS<@>{0}<@>{1}<@>{2}<@>{3}<@>";
            strCommandLine = String.Format(strCommandLine, server, winauth, login, password);
			
			DirectoryInfo d = new DirectoryInfo(MainMod.FolderProximaVersao);
            // Unlike the images step, no temp copy is made. The executable is started from the
            // next-version folder without a working directory being set.
            foreach (FileInfo z in d.GetFiles("irs*.zip"))
            {
                string idIRS = Path.GetFileNameWithoutExtension(z.Name);

                int x = String.Compare(idIRS, ultirs);
                if (x > 0)
                {
                    string idbfilename = String.Format("{0}\\irs.mdb", MainMod.FolderProximaVersao);

                    // UNZIP AQUI

                    C1ZipFile MyZip = new C1ZipFile(z.FullName);
                    foreach (C1ZipEntry ze in MyZip.Entries)
                    {
                        // Every entry is checked before anything is extracted, so one entry
                        // resolving outside FolderProximaVersao aborts the whole package. The zip
                        // is closed before the IOException propagates.
                        if (!IsInsideFolder(MainMod.FolderProximaVersao, ze.FileName))
                        {
                            MyZip.Close();
                            throw new IOException(String.Format("Invalid entry path in {0}: {1}", z.Name, ze.FileName));
                        }
                    }
                    // Extraction puts the package contents into FolderProximaVersao, where
                    // idbfilename expects irs.mdb.
                    MyZip.Entries.ExtractFolder(MainMod.FolderProximaVersao);
                    MyZip.Close();

                    Process p = new Process();
                    p.StartInfo.FileName = filename;
                    p.StartInfo.Arguments = strCommandLine;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.LoadUserProfile = true;
                    p.Start();
                    p.WaitForExit();

                    // DELETE AQUI
                    try
                    {
                        // A failure to delete irs.mdb is ignored, so the agenda row is still
                        // updated.
                        System.IO.File.Delete(idbfilename);
                    }
                    catch { }

                    SqlCeConnection connAgenda = new SqlCeConnection(MainMod.connLocal);
                    connAgenda.Open();
                    SqlCeCommand cmdAgenda = new SqlCeCommand();
                    cmdAgenda.Connection = connAgenda;
                    cmdAgenda.CommandText = "Update agenda set ultirs=@ultirs where parent=@parent";
                    cmdAgenda.Parameters.AddWithValue("@ultirs", idIRS);
                    cmdAgenda.Parameters.AddWithValue("@parent", parent);
                    cmdAgenda.ExecuteNonQuery();
                    cmdAgenda.Dispose();
                    connAgenda.Close();
                    connAgenda.Dispose();

                    // As with the images step, only the first qualifying zip is applied per call.
                    break;
                }
            }
        }

        /// <summary>
        /// Decides whether a zip entry name resolves to a location under baseDir after ".." and
        /// rooted paths are resolved. An empty or null baseDir means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string entryName)
        {
            // A trailing separator is forced onto the root, so a base of C:\P does not accept a
            // target such as C:\PX\a.txt.
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // An entry of "..\x.exe" under C:\P resolves to C:\x.exe, which fails the prefix test.
            // An absolute entry replaces the root in Path.Combine and also fails unless it lies
            // under the base.
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            // The comparison ignores case, matching case-insensitive Windows paths.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Colours each next-version grid row that has a parent and writes its message in the
        /// language set by MainMod.lingua. It returns 1 if any row is blocked (-1, -2 or -3) and 0
        /// otherwise. Any code other than 0, -1, -2 or -3 leaves the row as it was.
        /// </summary>
        private int PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados()
        {
            int output = 0;
            for (int i=0; i<gridProximaVersao.View.Count; i++)
            {

                // Rows with a blank parent are skipped entirely and keep their current colour and
                // message.
                string parent = gridProximaVersao.LeConteudo(i, "parent").ToString();
                if (parent.Trim().Length > 0)
                {
                    // Permite descobrir se o licenciamento falhou ou se a versão é diferente
                    int a = PodeFazerActualizacaoDB(parent);

                    // A row that PodeFazerActualizacaoDB allows (0) is still downgraded to -3 when
                    // its licver cell is blank.
                    if (a == 0)
                    {
                        // Se não tiver versão de licença no CFG activo a==-3
                        string acvvcfg = gridProximaVersao.LeConteudo(i, "licver").ToString();
                        if (acvvcfg.Trim().Length == 0)
                        {
                            a = -3;
                        }
                    }

                    // -1 and -3 mark the row red, while -2 marks it yellow; all three set output
                    // to 1.
                    if (a == -1)
                    {
                        gridProximaVersao.Rows[i].Appearance.BackColor = Color.Red;
                        if (MainMod.lingua=="PT")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "Não tem licença para este aplicativo!");
                        }
                        else if (MainMod.lingua=="EN")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "Application is not in license file!");
                        }
                        output = 1;// Existe pelo menos um que não pode ser disponibilizado
                    }
                    else if (a == -2)
                    {
                        gridProximaVersao.Rows[i].Appearance.BackColor = Color.Yellow;
                        if (MainMod.lingua=="PT")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "Existem versões diferentes no mesmo grupo!"); 
                        }
                        else if (MainMod.lingua=="EN")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "Different versions exists in the same group!");
                        }
                        output = 1;// Existe pelo menos um que não pode ser disponibilizado
                    }
                    else if (a == -3)
                    {
                        gridProximaVersao.Rows[i].Appearance.BackColor = Color.Red;
                        if (MainMod.lingua=="PT")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "A Versão da licença está desactualizada!");
                        }
                        else if (MainMod.lingua=="EN")
                        {
                            gridProximaVersao.AlteraConteudo(i, "Mensagens", "License is outdated!");
                        }
                        output = 1;// Existe pelo menos um que não pode ser disponibilizado
                    }
                    else if (a == 0)
                    {
                        // Grid no estado inicial
                        gridProximaVersao.Rows[i].Appearance.BackColor = Color.White;
                        // Code 0 resets the row to white with an empty message, clearing marks
                        // left by an earlier pass.
                        gridProximaVersao.AlteraConteudo(i, "Mensagens", "");
                    }

                }
            }

            // The return value is 0 only when none of the rows checked was marked red or yellow.
            return output;
        }

        // Responsável por colocar em disponibilidade os ficheiros referentes a <parent>

        private bool Disponibiliza(string parent)
        {
            // Error texts from each failed file are gathered here and shown together in one alert
            // at the end.
            StringBuilder sOutput = new StringBuilder();
            bool r = true;

            // Actualiza o wsuporte caso exista uma próxima versão dele
            int idx = gridProximaVersao.Procura("filenamelimpo", "wsuporte.exe");
            // These two executables are copied into FolderVersaoInstalada whenever the grid has a
            // row for them, whatever parent is passed.
            if (idx!=-1)
            {
                string fullname = gridProximaVersao.LeConteudo(idx, "fullname").ToString();
                string filename = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, "wsuporte");

                if (MainMod.lingua=="PT")
                {
                    labelInfoProximasVersoes.Text = string.Format("Disponibilizando {0}", Path.GetFileName(fullname));
                }
                else if (MainMod.lingua=="EN")
                {
                    labelInfoProximasVersoes.Text = string.Format("Making available {0}", Path.GetFileName(fullname));
                }
                labelInfoProximasVersoes.Refresh();
                // Copy overwrites the installed file and sits outside the try block further down.
                System.IO.File.Copy(fullname, filename, true);


            }

            // Actualiza o wactualizacoes caso exista uma próxima versão dele
            idx = gridProximaVersao.Procura("filenamelimpo", "wactualizacoes.exe");
            if (idx!=-1)
            {
                string fullname = gridProximaVersao.LeConteudo(idx, "fullname").ToString();
                string filename = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, "wactualizacoes");

                if (MainMod.lingua=="PT")
                {
                    labelInfoProximasVersoes.Text = string.Format("Disponibilizando {0}", Path.GetFileName(fullname));
                }
                else if (MainMod.lingua=="EN")
                {
                    labelInfoProximasVersoes.Text = string.Format("Making available {0}", Path.GetFileName(fullname));
                }
                labelInfoProximasVersoes.Refresh();
                System.IO.File.Copy(fullname, filename, true);
            }

            // Procura ficheiros que tenham <parent> para proceder à actualização correcta
            idx = gridProximaVersao.Procura("parent", parent);
            if (idx != -1)
            {
                // Procura is called again with idx + 1 as the start index, so each row of this
                // parent is visited once and -1 ends the loop.
                while (idx != -1)
                {
                    string fullname = gridProximaVersao.LeConteudo(idx, "fullname").ToString();
                    string e = System.IO.Path.GetExtension(fullname);
                    string nome = System.IO.Path.GetFileNameWithoutExtension(fullname);
                    string filename = "";
                    int tam = nome.Length;

                    bool c = true;

                    // Só disponibiliza se existir versão de licença
                    string acvvcfg = gridProximaVersao.LeConteudo(idx, "licver").ToString();
                    // Rows with a blank licver are skipped, the same rule that
                    // PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados turns into -3.
                    if (acvvcfg.Trim().Length == 0)
                    {
                        c = false;
                    }

                    if (c)
                    {
                        // Only .exe files are copied in this loop, and other extensions are passed
                        // over.
                        if (e.ToLower() == ".exe")
                        {
                            if (nome.ToLower().StartsWith("wsuporte") || nome.ToLower().StartsWith("wactualizacoes"))
                            {
                                // Drops the last 16 characters of the name. For example, a
                                // 24-character name starting with wsuporte is installed as
                                // wsuporte.exe.
                                filename = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, nome.Substring(0, tam - 16));
                            }
                            else
                            {
                                filename = String.Format("{0}\\{1}.exe", MainMod.FolderVersaoInstalada, nome);
                            }


                            try
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                if (MainMod.lingua=="PT")
                                {
                                    labelInfoProximasVersoes.Text = string.Format("Disponibilizando {0}", Path.GetFileName(fullname));
                                }
                                else if (MainMod.lingua=="EN")
                                {
                                    labelInfoProximasVersoes.Text = string.Format("Making available {0}", Path.GetFileName(fullname));
                                }
                                labelInfoProximasVersoes.Refresh();
                                // The file is copied first, and only after that is it checked with
                                // isFileDotNet to see whether its assemblies also need publishing.
                                System.IO.File.Copy(fullname, filename, true);

                                // VERIFICA SE O FICHEIRO É DOTNET
                                if (isFileDotNet(fullname))
                                {
                                    // Disponibiliza os assemblies da aplicação
                                    string procura = GetAppIDFromFile(fullname);
                                    // DisponibilizaAssemblies is called only when GetAppIDFromFile
                                    // returns exactly three characters.
                                    if (procura.Length == 3)
                                    {
                                        DisponibilizaAssemblies(procura);
                                    }
                                }
                            }
                            catch (Exception erro)
                            {
                                if (MainMod.lingua=="PT")
                                {
                                    sOutput.AppendFormat("Erro ao disponibilizar ({0}) - {1}\n", Path.GetFileName(fullname), erro.Message);
                                }
                                else if (MainMod.lingua=="EN")
                                {
                                    sOutput.AppendFormat("Errors in making available  ({0}) - {1}\n", Path.GetFileName(fullname), erro.Message);
                                }
                                // A failure marks the whole call as unsuccessful but does not stop
                                // the loop, so the remaining files of the parent are still
                                // processed.
                                r = false;
                            }

                        }
                    }

                    // Procura o próximo
                    idx = gridProximaVersao.Procura("parent", parent, idx + 1);
                }
            }
            // The alert lists every collected error at once and is shown only when at least one
            // copy failed.
            if (r == false)
            {
                if (MainMod.lingua=="PT")
                {
                    WinJalridorLib.Efun.AlertB(sOutput.ToString(), "Atenção", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                }
                else if (MainMod.lingua=="EN")
                {
                    WinJalridorLib.Efun.AlertB(sOutput.ToString(), "Attention", "error", "OK", SystemColors.ControlText, SystemColors.Control);
                }
            }
            // The status label is cleared whether or not errors occurred.
            labelInfoProximasVersoes.Text = "";
            labelInfoProximasVersoes.Refresh();
            return r;
        }

        /// <summary>
        /// Removes leftover images zips and irs.* files from the next-version folder. A single try
        /// block wraps both loops, so the first delete that fails ends the cleanup silently.
        /// </summary>
        private void EliminaImagensoficiaisIRS()
        { 
            // Elimina ficheiros ImagensOficiaisAAA.zip ou irs.* existentes na pasta da proxima versao
            try
            {
                DirectoryInfo d = new DirectoryInfo(MainMod.FolderProximaVersao);
                // Each '?' matches one character, so only names with a three-character suffix,
                // such as ImagensOficiaisABC.zip, are deleted here.
                foreach (FileInfo f in d.GetFiles("ImagensOficiais???.zip"))
                {
                        f.Delete();
                }

                // This also deletes irs.mdb extracted by ActualizaIRS, along with any other file
                // named irs.
                foreach (FileInfo f in d.GetFiles("irs.*"))
                {
                    f.Delete();
                }
            }
            catch { }
        }

        #region GRIDS VersaoInstalada
        private void button1_Click_3(object sender, EventArgs e)
        {
        }

        // ************************************************************************************************
        // *** ACçÕES EXISTENTES NO "MENU CONTEXTUAL" DA GRID (botão Direito do rato em cima da grid)     ***
        // ************************************************************************************************
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refresh
            this.butRefreshVersaoInstalada_Click(new Object(), new EventArgs()); 
        }

        /// <summary>
        /// Context-menu items reuse the button handlers and pass a placeholder sender and empty
        /// arguments.
        /// </summary>
        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Eliminar
            this.butEliminarVersaoInstalada_Click(new Object(), new EventArgs());
        }

        /// <summary>
        /// Only a right-button release opens the menu, at the mouse position given relative to the
        /// installed-version grid.
        /// </summary>
        private void gridVersaoInstalada_onGridMouseUp(object source, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip1.Show(this.gridVersaoInstalada, e.X, e.Y);
            }
        }
        #endregion

        #region GRIDS ProximaVersao
        /// <summary>
        /// Opens the next-version grid's own menu, contextMenuStrip2, at the click point.
        /// </summary>
        private void gridProximaVersao_onGridMouseUp(object source, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip2.Show(this.gridProximaVersao, e.X, e.Y);                
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the same handler as the make-available button for the next-version grid.
        /// </summary>
        private void disponibilizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disponibilizar
            this.butDisponibilizar_Click(new Object(), new EventArgs());
        }

        private void refreshToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Refresh
            this.butRefreshProximaVersao_Click(new Object(), new EventArgs());
        }

        private void eliminarToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Eliminar
            this.butEliminarProximaVersao_Click(new Object(), new EventArgs());
        }

        private void agendarActBDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Agendar Act BD
            this.butAgendaDB_Click(new Object(), new EventArgs());
        }
        #endregion

        #region GRIDS ListaCompleta
        private void refreshToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Refresh
            this.butRefreshListaCompleta_Click(new Object(), new EventArgs()); 
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Download
            this.butDownloadListaCompleta_Click(new Object(), new EventArgs());
        }
        #endregion

        /// <summary>
        /// The full-list grid uses contextMenuStrip3, so each grid shows only its own actions.
        /// </summary>
        private void gridListaCompleta_onGridMouseUp(object source, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip3.Show(this.gridListaCompleta, e.X, e.Y);                
            }
        }

        /// <summary>
        /// Limpar os recursos que estão sendo utilizados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are disposed only on an explicit Dispose call,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
