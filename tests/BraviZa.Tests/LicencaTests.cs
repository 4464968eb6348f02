using Xunit;

namespace BraviZa.Tests
{
    /// <summary>Licença: the licence update, which the licence services refuse here.</summary>
    public class LicencaTests
    {
        [Fact]
        public void LicencaComHaspService2AcabaNumaMensagemDeErro()
        {
            Ui.Corre(() =>
            {
                Ui.BaseNova();
                Ui.Configura("", "", 1, "PT");
                formMenu f = Ui.Abre();
                Ui.Clica(f, "butLicenca");
                // The Hasp ID's licence SQL server, then the licence web service, both refuse.
                Assert.Equal(2, Ui.Mensagens.Count);
                Assert.DoesNotContain(Ui.Mensagens, m => m.StartsWith("Licença"));
            });
        }
    }
}
