/*
 * A drop-down list that stores a key alongside each displayed text and lets callers read or select
 * an item by that key. Items are added with AdicionaItem, and the Chave property maps between keys
 * and the current selection.
 */
using System.Windows.Forms;

namespace WinJalridorLib
{
    /// <summary>
    /// A selection box whose items carry a key; Chave is the key of the chosen item.
    /// </summary>
    public class ESel : ComboBox
    {
        private class Item
        {
            public object Chave;
            public string Texto;
            public override string ToString() { return Texto; }
        }

        public ESel()
        {
            // DropDownList stops the user from typing free text, so a selection is always one of
            // the added items or none.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void AdicionaItem(object chave, string texto)
        {
            Items.Add(new Item { Chave = chave, Texto = texto });
        }

        public object Chave
        {
            // Nothing selected gives null.
            get { return SelectedItem == null ? null : ((Item)SelectedItem).Chave; }
            set
            {
                // Clearing first leaves nothing selected when no key matches.
                SelectedIndex = -1;
                foreach (Item i in Items)
                {
                    // Keys are compared by their string form, with a null value treated as "", so
                    // 5 matches "5". If several items match, the last one wins.
                    if (i.Chave.ToString() == (value ?? "").ToString())
                        SelectedItem = i;
                }
            }
        }
    }
}
