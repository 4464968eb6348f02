/*
 * With no Hasp ID obtainable, selecting the third tab shows a message that the ID could not be
 * detected. The full-list grid stays empty, even though a download address is configured.
 */
using Infragistics.Win.UltraWinTabControl;
using WinJalridorLib;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Tab 3: the full list to download, which needs the licence's Hasp ID.</summary>
    public class ListaCompletaTests
    {
        [Fact]
        public void SemIdDoHaspAListaCompletaParaNaLicenca()
        {
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                Ui.Configura(Ui.PastaNova(), Ui.PastaNova(), 1, "PT", "http://127.0.0.1:8731");
                formMenu f = Ui.Abre();
                UltraTabControl tabs = Ui.Controlo<UltraTabControl>(f, "ultraTabControl1");
                // Selecting the tab alone starts the load; no button is clicked.
                tabs.SelectedTab = tabs.Tabs[2];
                Assert.Contains(Ui.Mensagens, m => m.StartsWith("Não foi possível detectar o ID do Hasp"));
                Assert.Equal(0, Ui.Controlo<WinGrid>(f, "gridListaCompleta").Rows.Count);
            });
        }
    }
}
