/*
 * Once the base constructor has built the dialog and loaded the values, the English subclass
 * replaces the label texts by index. It also replaces the Hasp Service choices and the Cancel and
 * window captions.
 */
namespace BraviZa
{
    /// <summary>
    /// The configuration dialog in English: formConfigura with its texts translated.
    /// </summary>
    public class formConfigura_EN : formConfigura
    {
        public formConfigura_EN()
        {
            string[] textos = { "Language :", "Port :", "Installed version folder :", "Next version folder :",
                                "Downloads address :", "License SQL server :", "Login :", "Password :", "Hasp Service version :" };
            // The loop runs over the nine English texts, one for each label the base class
            // created.
            for (int i = 0; i < textos.Length; i++)
                this.labels[i].Text = textos[i];
            // The items are cleared, so the selection is set again from MainMod.HaspServiceVersion
            // once the same keys 0, 1 and 3 are back.
            this.eselHaspServiceVersion.Items.Clear();
            this.eselHaspServiceVersion.AdicionaItem(0, "Before Hasp Service 2");
            this.eselHaspServiceVersion.AdicionaItem(1, "Hasp Service 2");
            this.eselHaspServiceVersion.AdicionaItem(3, "Hasp Service 3");
            this.eselHaspServiceVersion.Chave = MainMod.HaspServiceVersion;
            this.butCancelar.Text = "&Cancel";
            this.Text = "Settings";
        }
    }
}
