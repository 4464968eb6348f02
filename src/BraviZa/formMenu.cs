/*
 * Lists the executables in the installed-version folder and the files in the next-version folder
 * in two grids, and manages the local settings store, the service button and the status bar. Each
 * list load reads the folder, gets each file's version, shell icon and a display description,
 * reads a per-file flag from the AplicacoesSettings table and then makes sure that table has a row
 * for the file. File watchers only set a reload flag and start a timer, and the timer tick does
 * the actual reload, so a burst of folder changes leads to one reload. The settings dialog writes
 * the Configura table, reloads the configuration, repoints both watchers and reloads both lists.
 * The service button and the timed status check both read serviceController1, starting or stopping
 * the service and switching the button's image and caption.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions; 
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Data.SqlServerCe;
using Infragistics.Win.UltraWinStatusBar;
using WinJalridorLib;


namespace BraviZa
{
    public partial class formMenu : Form
    {
        /// <summary>
        /// Rebuilds the installed-version grid from the *.exe files in
        /// MainMod.FolderVersaoInstalada, opening one SQL CE connection for every lookup and insert
        /// done during the load. Nothing happens when the folder setting is blank.
        /// </summary>
        private void LoadVersaoInstalada()
        {
            if (MainMod.FolderVersaoInstalada.Trim().Length == 0)
                return;

            // Turning the timer off and clearing the flag ends the current debounce cycle, so a
            // later watcher event starts a new one.
            timerVersaoInstalada.Enabled = false;
            reloadVersaoInstalada = false;
            // The progress bar is shown only when the first tab is selected, but it is updated in
            // either case.
            if (ultraTabControl1.SelectedTab.Index == 0)
                pg1.Visible = true;
            gridVersaoInstalada.LimpaSortedColumns();
            Cursor.Current = Cursors.WaitCursor;
            SqlCeConnection conn = new SqlCeConnection();
            SqlCeCommand cmd = new SqlCeCommand();

            try
            {
                conn.ConnectionString = MainMod.get_connLocal();
                conn.Open();

                DirectoryInfo di = new DirectoryInfo(string.Format(@"{0}\", MainMod.FolderVersaoInstalada));
                gridVersaoInstalada.LimpaTudo();
                FileInfo[] Files = di.GetFiles("*.exe");
                pg1.Minimum = 0;
                pg1.Maximum = 100;
                // The grid stays hidden while rows are added and is shown again after the finally
                // block, even when loading fails.
                gridVersaoInstalada.GridBase.Hide(); 
                int progressConta = 0;
                imageListVersaoInstalada.Images.Clear(); 
                // The parameter is added once, and only its value changes for each file in the
                // loop.
                cmd.Parameters.Add("@filename", SqlDbType.NChar, 250);  
                foreach (FileInfo f in Files)
                {

                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(f.FullName);
                    string fileversion = string.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FilePrivatePart);
                    


                    try
                    {
                        // A file whose icon cannot be read still gets a row, and the image lookup
                        // by name further down then finds no image.
                        System.Drawing.Icon icon = GetIconFromFilename(f.FullName);
                        imageListVersaoInstalada.Images.Add(f.Name, icon);
                    }
                    catch (Exception) { }
                    cmd.Parameters["@filename"].Value = f.Name;
                    cmd.CommandText = "select bloqueado from AplicacoesSettings where filename=@filename";
                    cmd.Connection = conn;
                    object result = cmd.ExecuteScalar();
                    int bloqueado = 0;
                    // A missing row, an empty value or a value that is not an integer all give
                    // bloqueado 0. On a file's first load its row does not exist yet, so it shows
                    // 0 and ActualizaAplicacoesSettings then inserts the row.
                    if ((result != null) && (result.ToString().Trim() != ""))
                    {
                        try
                        {
                            bloqueado = int.Parse(result.ToString().Trim());
                        }
                        catch
                        {
                            bloqueado = 0;
                        }
                    }

                    string filedescription = "";
                    try
                    {


                        // Known name prefixes get fixed descriptions, and other files use the
                        // version resource description. If the language is neither PT nor EN, the
                        // description stays empty.
                        if (MainMod.lingua == "PT")
                        {
                            if (f.Name.ToLower().StartsWith("wsuporte"))
                                filedescription = "Suporte de Aplicações";
                            else if (f.Name.ToLower().StartsWith("wactualizacoes"))
                                filedescription = "Cliente de Actualizações";
                            else if (f.Name.ToLower().StartsWith("imagensoficiais"))
                                filedescription = string.Format("Imagens Oficiais {0}", f.Name.Substring(15, 3).ToUpper());
                            else if (f.Name.ToLower().StartsWith("irs"))
                                filedescription = "Tabela de IRS"; 
                            else
                                filedescription = info.FileDescription;

                        }
                        else if (MainMod.lingua == "EN")
                        {
                            if (f.Name.ToLower().StartsWith("wsuporte"))
                                filedescription = "Application dependencies";
                            else if (f.Name.ToLower().StartsWith("wactualizacoes"))
                                filedescription = "Updates Client";
                            else if (f.Name.ToLower().StartsWith("imagensoficiais"))
                                filedescription = string.Format("Oficial Images {0}", f.Name.Substring(15, 3).ToUpper());
                            else if (f.Name.ToLower().StartsWith("irs"))
                                filedescription = "Income tax table";
                            else
                                filedescription = info.FileDescription;

                        } 


                        // The size is in whole KiB by integer division, so 1500 bytes shows as 1.
                        // The settings row is written only after the grid row is added
                        // successfully.
                        gridVersaoInstalada.AdicionaLinha(bloqueado, imageListVersaoInstalada.Images[f.Name], filedescription, f.Length / 1024, f.LastWriteTime, fileversion, f.Name, f.FullName);
                        ActualizaAplicacoesSettings(conn, f.Name);
                    }
                    catch { }
                    progressConta = progressConta + 1;
                    // Percent of files handled so far, so with 3 files the bar moves to 33, 66 and
                    // then 100. The array cannot be empty here because this line is inside the
                    // loop.
                    pg1.Value = (progressConta * 100) / Files.GetLength(0);

                    // Repainting the form on each file shows progress during this synchronous
                    // load, which runs on the UI thread.
                    this.Refresh();
                }
                pg1.Value = 0;
                pg1.Visible = false;
                ActualizaContagem(); 
            }
            catch (Exception exc)
            {
                pg1.Visible = false;
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // Closes the connection whether or not loading threw.
                if (conn.State == ConnectionState.Open)
                    conn.Close();

                cmd.Dispose();
                conn.Dispose();

            }
            gridVersaoInstalada.GridBase.Show(); 
            Cursor.Current = Cursors.Default; 
        }

        /// <summary>
        /// Rebuilds the next-version grid from every file in MainMod.FolderProximaVersao and
        /// returns the count from PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados, or 0 when the
        /// folder setting is blank or no rows were loaded.
        /// </summary>
        int LoadProximaVersao()
        {
            int numItens = 0;
            if (MainMod.FolderProximaVersao.Trim().Length == 0)
                return numItens;
            timerProximaVersao.Enabled = false;
            reloadProximaVersao = false;
            Cursor.Current = Cursors.WaitCursor;
            gridProximaVersao.LimpaSortedColumns();
            // Runs before the directory is read and before the grid is cleared.
            EliminaImagensoficiaisIRS();
            this.Refresh();
            SqlCeConnection conn = new SqlCeConnection();
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                conn.ConnectionString = MainMod.get_connLocal();
                conn.Open();
                DirectoryInfo di = new DirectoryInfo(string.Format(@"{0}\", MainMod.FolderProximaVersao));
                gridProximaVersao.LimpaTudo();
                gridProximaVersao.GridBase.Hide();
                FileInfo[] Files = di.GetFiles("*.*");
                if (ultraTabControl1.SelectedTab.Index == 1)
                    pg2.Visible = true;
                pg2.Minimum = 0;
                pg2.Maximum = 100;
                int progressConta = 0;
                imageListProximaVersao.Images.Clear();
                cmd.Parameters.Add("@filename", SqlDbType.NChar, 250);
                foreach (FileInfo f in Files)
                {

                    string extra = "";
                    string extra2 = "";
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(f.FullName); 
                    if (info.ProductName != null)
                    {
                        // A ProductName such as "a;b" fills extra and extra2. A value with no
                        // semicolon leaves both empty.
                        string[] dados = info.ProductName.Split(';');
                        if (dados.Length > 1)
                        {
                            extra = dados[0];
                            extra2 = dados[1];
                        }
                    }

                    string licenseCode = "";
                    if (info.LegalTrademarks != null)
                        licenseCode = info.LegalTrademarks; 
                    string fileversion = string.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FilePrivatePart);
                    try
                    {
                        System.Drawing.Icon icon = GetIconFromFilename(f.FullName);
                        imageListProximaVersao.Images.Add(f.Name, icon);
                    }
                    catch (Exception) { }
                    
                    string filedescription = "";
                    string fileDate = "";
                    DateTime od = DateTime.Now;
                    string fnLogico = "";
                    try
                    {


                        // Package files carry a timestamp in their name right after a fixed
                        // prefix, for example 8 characters into a "wsuporte" name. fnLogico is the
                        // name under which the file's settings are kept, independent of that
                        // timestamp.
                        if (f.Name.ToLower().StartsWith("wsuporte"))
                        {
                            if (MainMod.lingua == "PT")
                                filedescription = "Suporte de Aplicações";
                            else if (MainMod.lingua == "EN")
                                filedescription = "Application dependencies";

                            // Takes the 16 characters after the prefix. A name that is too short
                            // or does not parse as a date throws, and the file is then skipped by
                            // the catch below without being counted for progress.
                            fileDate = ConverteSDatahora(f.Name.Substring(8, 16));
                            od = Convert.ToDateTime(fileDate);
                            fnLogico = "wsuporte.exe"; 
                        }
                        else if (f.Name.ToLower().StartsWith("wactualizacoes"))
                        {

                            if (MainMod.lingua == "PT")
                                filedescription = "Cliente de Actualizações";
                            else if (MainMod.lingua == "EN")
                                filedescription = "Updates Client";
                            fileDate = ConverteSDatahora(f.Name.Substring(14, 16));
                            od = Convert.ToDateTime(fileDate);
                            fnLogico = "wactualizacoes.exe"; 
                        }
                        else if (f.Name.ToLower().StartsWith("imagensoficiais"))
                        {
                            if (MainMod.lingua == "PT")
                                filedescription = string.Format("Imagens Oficiais {0}", f.Name.Substring(15, 3).ToUpper());
                            else if (MainMod.lingua == "EN")
                                filedescription = string.Format("Oficial Images {0}", f.Name.Substring(15, 3).ToUpper());
                            // After the 15-character prefix and the 3-character code, the
                            // timestamp starts at index 18. The logical name folds the code to
                            // lower case, so it does not depend on the case used in the file name.
                            fileDate = ConverteSDatahora(f.Name.Substring(18, 16));
                            od = Convert.ToDateTime(fileDate); 
                            fnLogico = string.Format("imagensoficiais{0}.zip", f.Name.Substring(15, 3).ToLower()); 
                        }
                        else if (f.Name.ToLower().StartsWith("assembly"))
                        {
                            if (MainMod.lingua == "PT")
                                filedescription = string.Format("{0} Ficheiros de Suporte", f.Name.Substring(8, 3).ToUpper());
                            else if (MainMod.lingua == "EN")
                                filedescription = string.Format("{0} Application dependencies", f.Name.Substring(8, 3).ToUpper());


                            // "assembly" is 8 characters, the code occupies indexes 8 to 10 and
                            // the timestamp starts at 11.
                            fileDate = ConverteSDatahora(f.Name.Substring(11, 16));
                            od = Convert.ToDateTime(fileDate); 
                            fnLogico = string.Format("assembly{0}.zip", f.Name.Substring(8, 3).ToLower()); 
                        }
                        else if (f.Name.ToLower().StartsWith("irs"))
                        {
                            if (MainMod.lingua == "PT")
                                filedescription = "Tabela de IRS";
                            else if (MainMod.lingua == "EN")
                                filedescription = "Income tax table";

                            fileDate = ConverteSDatahora(f.Name.Substring(3, 16));
                            od = Convert.ToDateTime(fileDate);
                            fnLogico = "irs.zip"; 
                        }

                        else
                        {
                            filedescription = info.FileDescription;
                            // Other files use the file's local write time, as the installed list
                            // does.
                            od = f.LastWriteTime;
                            fnLogico = f.Name.ToLower(); 
                        }

                        cmd.Parameters["@filename"].Value = fnLogico; 
                        cmd.CommandText = "select disp from AplicacoesSettings where filename=@filename";
                        cmd.Connection = conn;
                        object result = cmd.ExecuteScalar();
                        int disp = 0;
                        // Same rule as bloqueado in the installed list: no row, an empty value or
                        // a non-integer all give 0.
                        if ((result != null) && (result.ToString().Trim() != ""))
                        {
                            try
                            {
                                disp = int.Parse(result.ToString().Trim());
                            }
                            catch
                            {
                                disp = 0;
                            }
                        }

                        // .txt files are counted for progress but get no grid row and no settings
                        // row.
                        if (f.Extension.ToLower() != ".txt")
                        {
                            // The date column receives od, the date parsed from the name or the
                            // write time, and the raw fileDate string is passed separately.
                            gridProximaVersao.AdicionaLinha(disp, imageListProximaVersao.Images[f.Name], filedescription, f.Length / 1024, od, fileversion, "", "", f.Name, f.FullName,
                                                               "", extra, extra2, f.Extension, fileDate, fnLogico, "", "", "", "", licenseCode);
                            // Settings are registered under the logical name, the same name the disp
                            // lookup above uses.
                            ActualizaAplicacoesSettings(conn, fnLogico); 
                        }
                        progressConta = progressConta + 1;
                    }
                    catch
                    {

                    }
                    pg2.Value = (progressConta * 100) / Files.GetLength(0);

                    this.Refresh();
                }
                pg2.Value = 0;
                pg2.Visible = false; 

            }
            catch (Exception exc)
            {
                // Errors are shown, as in the installed list, and cleanup below still runs
                // because the catch does not rethrow.
                pg2.Visible = false;
                MessageBox.Show(exc.Message);
            }
            // Fecha a conexão com a base de dados
            if (conn.State == ConnectionState.Open)
                conn.Close();

            cmd.Dispose();
            conn.Dispose();
            // The post-processing steps run only when at least one row was added, so an empty
            // folder returns 0 and leaves the counters alone. The rows marked by
            // PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados are counted before the .zip rows
            // are hidden.
            if (gridProximaVersao.Rows.Count > 0)
            {
                ActualizaContagem(); 
                ActualizaDataHoraActDBGrid();

                ActUltimaVersao();
                ActualizaVersaoLic();
                numItens = PoeAVermelhoTodosOsQueNaoPodeSerDisponibilizados();
                escondelinhasdogrid_proximaversao();
                gridProximaVersao.GridBase.Refresh();
                gridProximaVersao.SeleccionaLinha(0); 

            }
            gridProximaVersao.GridBase.Show();
            Cursor.Current = Cursors.Default;

            return numItens; 
        }

        /// <summary>
        /// Hides every row whose extensao column is .zip. The rows stay in the grid, so they still
        /// count in Rows.Count.
        /// </summary>
        private void escondelinhasdogrid_proximaversao()
        {
            for (int i = gridProximaVersao.Rows.Count - 1; i >= 0; i--)
            {
                string extensao = gridProximaVersao.LeConteudo(i, "extensao").ToString().ToLower();
                if (extensao == ".zip")
                {
                    gridProximaVersao.Rows[i].Hidden = true;
                }
            }
        }
        /// <summary>
        /// Sets Hidden to value for .zip rows only, so true hides them and false shows them again.
        /// Other rows are never changed.
        /// </summary>
        private void escondelinhasdogrid_listacompleta(bool value)
        {
            for (int i = gridListaCompleta.Rows.Count - 1; i >= 0; i--)
            {
                string extensao = gridListaCompleta.LeConteudo(i, "extensao").ToString().ToLower();
                if (extensao == ".zip")
                {
                    gridListaCompleta.Rows[i].Hidden = value;
                }
            }
        }

        /// <summary>
        /// Builds "YYYY-MM-DD hh:mm" from a 16-character stamp laid out as YYYY?MM?DD?hh?mm. The
        /// characters at indexes 4, 7, 10 and 13 are skipped whatever they are, and fewer than 16
        /// characters makes Substring throw.
        /// </summary>
        private string ConverteSDatahora(string sdata)
        {
            string result = "";
            result = string.Format("{0}-{1}-{2} {3}:{4}", sdata.Substring(0, 4), sdata.Substring(5, 2), sdata.Substring(8, 2), sdata.Substring(11, 2), sdata.Substring(14, 2));
            return result;

        }

        /// <summary>
        /// Inserts an AplicacoesSettings row with bloqueado, dl and disp set to 0 when no row
        /// exists for the name, and leaves an existing row unchanged. It uses the caller's open
        /// connection and does not close it.
        /// </summary>
        private void ActualizaAplicacoesSettings(SqlCeConnection conn, string filename)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.CommandText = "select count(numregisto) from AplicacoesSettings where filename=@filename";
            cmd.Connection = conn;
            cmd.Parameters.Add("@filename", SqlDbType.NChar, 250).Value = filename;
            // A COUNT returns an integer here, so the direct cast holds.
            int conta = (int)cmd.ExecuteScalar();
            if (conta == 0)
            {
                cmd.CommandText = "Insert into AplicacoesSettings (filename,bloqueado,dl,disp) values (@filename,0,0,0)";
                cmd.ExecuteNonQuery();
            }


            cmd.Dispose(); 
        }
        /// <summary>
        /// Asks the shell for the icon of a file and returns a managed Icon that the caller owns.
        /// </summary>
        private System.Drawing.Icon GetIconFromFilename(string filename)
        {
            SHFILEINFO Shfi = new SHFILEINFO();

            Win32.SHGetFileInfo(filename,
                           0,
                           ref Shfi,
                           (uint)System.Runtime.InteropServices.Marshal.SizeOf(Shfi),
                           0x100 | 0x1);


            // The icon is a copy of the shell's handle, which is then destroyed; an empty handle
            // makes the caller's catch skip the image.
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(Shfi.hIcon).Clone();
            Win32.DestroyIcon(Shfi.hIcon);
            return icon;
        }
      

        /// <summary>
        /// Only marks the list as stale and starts the timer. Reloading inside the watcher event
        /// would rescan the folder once for every change notification.
        /// </summary>
        private void filewatcherVersaoInstalada_Changed(object sender, FileSystemEventArgs e)
        {
            reloadVersaoInstalada = true;
            timerVersaoInstalada.Enabled = true;
        }

        /// <summary>
        /// Removes just the row whose filename matches the deleted file, with no rescan of the
        /// folder.
        /// </summary>
        private void filewatcherVersaoInstalada_Deleted(object sender, FileSystemEventArgs e)
        {
            int nreg = gridVersaoInstalada.Procura("filename", e.Name);
            gridVersaoInstalada.SeleccionaLinha(nreg);
            gridVersaoInstalada.EliminaLinhasSeleccionadas();
        }

        /// <summary>
        /// The flag ensures a tick reloads only after a change, and the reload itself turns the
        /// timer off again.
        /// </summary>
        private void timerVersaoInstalada_Tick(object sender, EventArgs e)
        {
            if (reloadVersaoInstalada)
                LoadVersaoInstalada();
        }

        private void filewatcherProximaVersao_Changed(object sender, FileSystemEventArgs e)
        {
            reloadProximaVersao = true;
            timerProximaVersao.Enabled = true;
        }

        private void filewatcherProximaVersao_Deleted(object sender, FileSystemEventArgs e)
        {
            int nreg = gridProximaVersao.Procura("filename", e.Name);
            gridProximaVersao.SeleccionaLinha(nreg);
            gridProximaVersao.EliminaLinhasSeleccionadas();
        }

        private void timerProximaVersao_Tick(object sender, EventArgs e)
        {
            if (reloadProximaVersao)
                LoadProximaVersao();
        }


        /// <summary>
        /// Reloads from MainMod.FolderVersaoInstalada. The text box's own text is not read here.
        /// </summary>
        private void txtFolderVersaoInstalada_Leave(object sender, EventArgs e)
        {
            LoadVersaoInstalada();
        }



        /// <summary>
        /// Sorting is reapplied after the reload because LoadVersaoInstalada clears the grid's
        /// sorted columns.
        /// </summary>
        private void butRefreshVersaoInstalada_Click(object sender, EventArgs e)
        {
            LoadVersaoInstalada();
            gridVersaoInstalada.RefreshSort(); 
        }



        /// <summary>
        /// Both language branches do the same work and differ only in the dialog class and the
        /// default language code. Nothing is saved unless the dialog returns OK.
        /// </summary>
        private void butConfiguracoes_Click(object sender, EventArgs e)
        {

            if (MainMod.lingua == "PT")
            {
                formConfigura frm = new formConfigura();
                DialogResult resultado = frm.ShowDialog();
                this.Refresh();
                if (resultado == DialogResult.OK)
                {
                    SqlCeConnection conn = new SqlCeConnection(MainMod.get_connLocal());
                    conn.Open();
                    SqlCeCommand cmd = new SqlCeCommand("Select count(*) as conta from Configura", conn);
                    // Configura is handled as a single-record table: an empty table gets an
                    // insert, otherwise the update runs with no WHERE clause.
                    int conta = (int)cmd.ExecuteScalar();
                    if (conta == 0)
                    {
                        StringBuilder xquery = new StringBuilder();
                        xquery.Append("Insert into Configura (port,FolderVersaoInstalada,FolderProximaVersao,EnderecoDownloads,SQLServer,SQLLogin,SQLPassword,HAspServiceVersion,Language) ");
                        xquery.Append("values (@port,@FolderVersaoInstalada,@FolderProximaVersao,@EnderecoDownloads,@SQLServer,@SQLLogin,@SQLPassword,@HAspServiceVersion,@Language) ");
                        cmd.CommandText = xquery.ToString();
                    }
                    else
                    {
                        StringBuilder xquery = new StringBuilder();
                        xquery.Append("Update Configura set port=@port,FolderVersaoInstalada=@FolderVersaoInstalada,");
                        xquery.Append("FolderProximaVersao=@FolderProximaVersao,EnderecoDownloads=@EnderecoDownloads,");
                        xquery.Append("SQLServer=@SQLServer,SQLLogin=@SQLLogin,SQLPassword=@SQLPassword,HAspServiceVersion=@HAspServiceVersion, Language=@Language");
                        cmd.CommandText = xquery.ToString();
                    }
                    string lng = "";
                    try
                    {
                        // An unreadable or blank language choice falls back to the language of the
                        // branch in use.
                        lng = frm.eselLingua.Chave.ToString(); 
                    }
                    catch (Exception) { }
                    if (lng.Trim().Length == 0)
                        lng = "PT"; 

                    cmd.Parameters.Add("@port", SqlDbType.BigInt).Value = frm.eintPort.Valor;
                    cmd.Parameters.Add("@FolderVersaoInstalada", SqlDbType.NChar, 250).Value = frm.txtFolderVersaoInstalada.Text;
                    cmd.Parameters.Add("@FolderProximaVersao", SqlDbType.NChar, 250).Value = frm.txtFolderProximaVersao.Text;
                    cmd.Parameters.Add("@EnderecoDownloads", SqlDbType.NChar, 250).Value = frm.txtEnderecoDownload.Text;
                    cmd.Parameters.Add("@SQLServer", SqlDbType.NChar, 50).Value = frm.txtServer.Text;
                    cmd.Parameters.Add("@SQLLogin", SqlDbType.NChar, 50).Value = frm.txtLogin.Text;
                    // The password is stored only in the form returned by Efun.EncryptData.
                    cmd.Parameters.Add("@SQLPassword", SqlDbType.NChar, 50).Value = WinJalridorLib.Efun.EncryptData(frm.txtPassword.Text, "password0");
                    cmd.Parameters.Add("@HAspServiceVersion", SqlDbType.SmallInt).Value = frm.eselHaspServiceVersion.Chave;
                    cmd.Parameters.Add("@Language", SqlDbType.NChar, 2).Value = lng; 
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    cmd.Dispose();
                    conn.Dispose();

                    // Order matters: the configuration is reloaded from the table first, so the
                    // watcher paths and the list loads below use the new folders.
                    MainMod.LoadConfigura();
                    ActIPAddressPort(); 
                    acertacolunasetabs();
                    setLanguage(); 
                    // A folder that cannot be watched throws on the Path assignment and skips the
                    // loads that follow, and no message is shown.
                    try
                    {
                        filewatcherVersaoInstalada.Path = MainMod.FolderVersaoInstalada;
                        LoadVersaoInstalada();

                        filewatcherProximaVersao.Path = MainMod.FolderProximaVersao;
                        LoadProximaVersao();
                    }
                    catch { }
                }

                frm.Close(); 
            }

            else if (MainMod.lingua == "EN")
            {
                // English counterpart of the PT branch above, using formConfigura_EN and
                // defaulting the language to EN.
                formConfigura_EN frm = new formConfigura_EN();
                DialogResult resultado = frm.ShowDialog();
                this.Refresh();
                if (resultado == DialogResult.OK)
                {
                    SqlCeConnection conn = new SqlCeConnection(MainMod.get_connLocal());
                    conn.Open();
                    SqlCeCommand cmd = new SqlCeCommand("Select count(*) as conta from Configura", conn);
                    int conta = (int)cmd.ExecuteScalar();
                    if (conta == 0)
                    {
                        StringBuilder xquery = new StringBuilder();
                        xquery.Append("Insert into Configura (port,FolderVersaoInstalada,FolderProximaVersao,EnderecoDownloads,SQLServer,SQLLogin,SQLPassword,HAspServiceVersion,Language) ");
                        xquery.Append("values (@port,@FolderVersaoInstalada,@FolderProximaVersao,@EnderecoDownloads,@SQLServer,@SQLLogin,@SQLPassword,@HAspServiceVersion,@Language) ");
                        cmd.CommandText = xquery.ToString();
                    }
                    else
                    {
                        StringBuilder xquery = new StringBuilder();
                        xquery.Append("Update Configura set port=@port,FolderVersaoInstalada=@FolderVersaoInstalada,");
                        xquery.Append("FolderProximaVersao=@FolderProximaVersao,EnderecoDownloads=@EnderecoDownloads,");
                        xquery.Append("SQLServer=@SQLServer,SQLLogin=@SQLLogin,SQLPassword=@SQLPassword,HAspServiceVersion=@HAspServiceVersion, Language=@Language");
                        cmd.CommandText = xquery.ToString();
                    }
                    string lng = "";
                    try
                    {
                        lng = frm.eselLingua.Chave.ToString();
                    }
                    catch (Exception) { }
                    if (lng.Trim().Length == 0)
                        lng = "EN"; 
                    cmd.Parameters.Add("@port", SqlDbType.BigInt).Value = frm.eintPort.Valor;
                    cmd.Parameters.Add("@FolderVersaoInstalada", SqlDbType.NChar, 250).Value = frm.txtFolderVersaoInstalada.Text;
                    cmd.Parameters.Add("@FolderProximaVersao", SqlDbType.NChar, 250).Value = frm.txtFolderProximaVersao.Text;
                    cmd.Parameters.Add("@EnderecoDownloads", SqlDbType.NChar, 250).Value = frm.txtEnderecoDownload.Text;
                    cmd.Parameters.Add("@SQLServer", SqlDbType.NChar, 50).Value = frm.txtServer.Text;
                    cmd.Parameters.Add("@SQLLogin", SqlDbType.NChar, 50).Value = frm.txtLogin.Text;
                    cmd.Parameters.Add("@SQLPassword", SqlDbType.NChar, 50).Value = WinJalridorLib.Efun.EncryptData(frm.txtPassword.Text, "password0");
                    cmd.Parameters.Add("@HAspServiceVersion", SqlDbType.SmallInt).Value = frm.eselHaspServiceVersion.Chave;
                    cmd.Parameters.Add("@Language", SqlDbType.NChar, 2).Value = lng; 
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    cmd.Dispose();
                    conn.Dispose();

                    MainMod.LoadConfigura();
                    ActIPAddressPort(); 
                    acertacolunasetabs();
                    setLanguage(); 
                    try
                    {
                        filewatcherVersaoInstalada.Path = MainMod.FolderVersaoInstalada;
                        LoadVersaoInstalada();

                        filewatcherProximaVersao.Path = MainMod.FolderProximaVersao;
                        LoadProximaVersao();
                    }
                    catch { }
                }

                frm.Close(); 
            } 

        }

        /// <summary>
        /// Deletes the selected installed file from disk after confirmation. The grid is not
        /// changed here.
        /// </summary>
        private void butEliminarVersaoInstalada_Click(object sender, EventArgs e)
        {
            if (gridVersaoInstalada.Rows.Count == 0)
                return;

            if (gridVersaoInstalada.RegistoSeleccionado != null)
            {
                string fullname = gridVersaoInstalada.RegistoSeleccionado["fullname"].ToString();
                string descricao = gridVersaoInstalada.RegistoSeleccionado["filedesc"].ToString();
                string nome = gridVersaoInstalada.RegistoSeleccionado["filename"].ToString();
                string str = "";
                if (MainMod.lingua == "PT")
                    str = string.Format("Confirma a eliminação do aplicativo ({0})<br/>{1}?", nome, descricao);
                else if (MainMod.lingua == "EN")
                    str = string.Format("Confirm record deletion ({0})<br/>{1}?", nome, descricao);

                int result = 0;
                if (MainMod.lingua == "PT")
                    result = Efun.AlertB(str, "Eliminação", "ask", "Sim", "Não", null, null);
                else if (MainMod.lingua == "EN")
                    result = Efun.AlertB(str, "Delete", "ask", "Yes", "No", null, null);
                // Only a result of 1 from the dialog, the first button, deletes the file. Any
                // other answer leaves it in place.
                if (result == 1)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        File.Delete(fullname);
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception exc)
                    {
                        Cursor.Current = Cursors.Default;

                        if (MainMod.lingua == "PT")
                            Efun.AlertB(exc.Message, "Eliminar", "error", "OK", null, null);
                        else if (MainMod.lingua == "EN")
                            Efun.AlertB(exc.Message, "Delete", "error", "OK", null, null);
                    }

                }
            }
        }

        /// <summary>
        /// Shows "hostname-address" in the status bar panel named ip, using the first IPv4 address
        /// the host resolves to. If no IPv4 address is found, the zero address is shown, and any
        /// DNS error message replaces the text.
        /// </summary>
        private void ActIPAddressPort()
        {
            try
            {
               
                string hostName = Dns.GetHostName(); // Retrive the Name of HOST
                IPHostEntry hostInfo = Dns.GetHostEntry(hostName);// Get the IP

                // Paga o ipV4 da máquina
                IPAddress ipV4 = new IPAddress(0); 
                foreach (IPAddress ip in hostInfo.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipV4 = ip;
                        break; 
                    }
                        
                }

                string sHost = string.Format("{0}-{1}", hostName, ipV4.ToString());
                ultraStatusBar1.Panels["ip"].Text = sHost;
            }
            catch (Exception exc)
            {
                ultraStatusBar1.Panels["ip"].Text = exc.Message;
            }
        }



        /// <summary>
        /// Updates the start and stop button from the current service state. While dl.IsBusy is
        /// true, the button is left unchanged.
        /// </summary>
        private void CheckStatus()
        {
            // Refresh is needed because ServiceController.Status returns a cached value until it
            // is refreshed.
            serviceController1.Refresh();

            if (dl.IsBusy)
                return;
            ServiceControllerStatus st = serviceController1.Status;

            try
            {
                if (st == ServiceControllerStatus.Stopped)
                {
                    butStartStop.Image = Icons.START.ToBitmap();
                    if (MainMod.lingua == "PT")
                        butStartStop.Text = "&Iniciar Serviço";
                    else if (MainMod.lingua == "EN")
                        butStartStop.Text = "&Start Service"; 
                }
                else if (st == ServiceControllerStatus.Running)
                {
                    butStartStop.Image = Icons.STOP.ToBitmap();
                    if (MainMod.lingua == "PT")
                        butStartStop.Text = "&Parar Serviço";
                    else if (MainMod.lingua == "EN")
                        butStartStop.Text = "S&top Service"; 
                }
                else
                {
                    // Pending or paused states get the start image but keep their previous
                    // caption.
                    butStartStop.Image = Icons.START.ToBitmap();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Polls the service state at the timer's interval, so the button follows state changes
        /// made outside this form.
        /// </summary>
        private void timerServico_Tick(object sender, EventArgs e)
        {
            CheckStatus();
        }

        /// <summary>
        /// Start is tried only from Stopped and Stop only from Running. In any pending or paused
        /// state a click does nothing, and failures are shown in a message box.
        /// </summary>
        private void butStartStop_Click(object sender, EventArgs e)
        {
            serviceController1.Refresh();
            ServiceControllerStatus st = serviceController1.Status;
            if (st == ServiceControllerStatus.Stopped)
            {
                try
                {
                    serviceController1.Start();

                }
                catch (Exception exc)
                {
                    Efun.MsgBox(exc.Message, "Service Start", "error");

                }
            }
            else
            {
                try
                {

                    if (st == ServiceControllerStatus.Running)
                    {
                        serviceController1.Stop();
                    }

                }
                catch (Exception exc)
                {
                    Efun.MsgBox(exc.Message, "Service Stop", "error");

                }

            }

        }




        private void butRefreshProximaVersao_Click(object sender, EventArgs e)
        {
            LoadProximaVersao();
        }

    }


}
