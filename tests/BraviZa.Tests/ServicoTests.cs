/*
 * The start button toggles the updates service: one click changes its caption to stop, and the
 * next changes it back to start. Each caption is awaited rather than checked at once, since it may
 * change after the click returns.
 */
using System.Windows.Forms;
using Xunit;

namespace BraviZa.Tests
{
    /// <summary>The updates service's start/stop button.</summary>
    public class ServicoTests
    {
        [Fact]
        public void IniciarEPararAlternamOServicoEOBotao()
        {
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                formMenu f = Ui.Abre();
                Button b = Ui.Controlo<Button>(f, "butStartStop");
                Assert.Equal("&Iniciar Serviço", b.Text);
                Ui.Clica(f, "butStartStop");
                Ui.Espera(() => b.Text == "&Parar Serviço");
                Ui.Clica(f, "butStartStop");
                Ui.Espera(() => b.Text == "&Iniciar Serviço");
            });
        }
    }
}
