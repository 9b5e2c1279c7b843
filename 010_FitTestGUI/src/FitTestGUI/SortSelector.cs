using System.Windows.Forms;

namespace FitTestGUI
{
    /// <summary>
    /// Holds the people sort choice list; FitTestControl fills it (Activate) and reads its
    /// SelectedIndex.
    /// </summary>
    public class SortSelector
    {
        private ComboBox sortSelectionComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public ComboBox SortSelectionComboBox
        {
            get { return sortSelectionComboBox; }
        }
    }
}
