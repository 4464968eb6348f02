/*
 * Opens each grid's context menu and runs one item per grid. The delete item on the
 * installed-versions grid asks for confirmation, answered no. The refresh item on the
 * next-versions grid picks up a file added after the window opened. The refresh item on the full
 * list reports the missing Hasp ID. MenuDaGrelha reaches each menu through reflection, because the
 * menus are private fields of formMenu and open on a mouse-up.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>The right-click menus of the three grids.</summary>
    public class MenusTests
    {
        /// <summary>A right click released over the grid, then the menu item pressed.</summary>
        private static void MenuDaGrelha(formMenu f, string grelha, string menu, string item)
        {
            WinGrid g = Ui.Controlo<WinGrid>(f, grelha);
            // OnMouseUp is protected on Control, so it is invoked by reflection on the inner grid
            // control to simulate releasing the right button at (10,10) without moving the real
            // mouse.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g.GridBase, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
            ContextMenuStrip m = (ContextMenuStrip)typeof(formMenu).GetField(menu, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            // The menu must really be open before the item is pressed; Items is indexed by the
            // item's Name.
            Assert.True(m.Visible);
            m.Items[item].PerformClick();
            m.Close();
        }

        [Fact]
        public void OsMenusDasTresGrelhasAbremECorremOsSeusItens()
        {
            string instalada = Ui.PastaNova(), proxima = Ui.PastaNova();
            Ficheiros.Programa(Path.Combine(instalada, "prog.exe"), "1.2.3");
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                Ui.Configura(instalada, proxima, 1, "PT");
                formMenu f = Ui.Abre();
                UltraTabControl tabs = Ui.Controlo<UltraTabControl>(f, "ultraTabControl1");
                // Row 0 is prog.exe, the only file in the installed folder, so the confirmation
                // text must name it.
                Ui.Controlo<WinGrid>(f, "gridVersaoInstalada").SeleccionaLinha(0);
                Ui.Responde("Não");
                MenuDaGrelha(f, "gridVersaoInstalada", "contextMenuStrip1", "eliminarToolStripMenuItem");
                Assert.StartsWith("Confirma a eliminação do aplicativo (prog.exe)", Ui.Mensagens.Last());

                tabs.SelectedTab = tabs.Tabs[1];
                Ficheiros.Programa(Path.Combine(proxima, "novo.exe"), "1.0.0");
                MenuDaGrelha(f, "gridProximaVersao", "contextMenuStrip2", "refreshToolStripMenuItem1");
                Assert.Equal(1, Ui.Controlo<WinGrid>(f, "gridProximaVersao").Rows.Count);

                tabs.SelectedTab = tabs.Tabs[2];
                // Cleared so that Last() can only be a message raised by this refresh.
                Ui.Mensagens.Clear();
                MenuDaGrelha(f, "gridListaCompleta", "contextMenuStrip3", "refreshToolStripMenuItem2");
                Assert.StartsWith("Não foi possível detectar o ID do Hasp", Ui.Mensagens.Last());
            });
        }
    }
}
