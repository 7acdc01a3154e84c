using System.Windows.Forms;

namespace VelneLin.NullableControls.Windows
{
    public class AutoCompletionController
    {
        /// <summary>
        /// The KeyPress subscription makes the combo box hold this controller, so it lives as long
        /// as the combo box does.
        /// </summary>
        public AutoCompletionController(ComboBox comboBox)
        {
            comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBox.KeyPress += new KeyPressEventHandler(this.keyPress);
        }

        /// <summary>
        /// Closes the list on every key except Enter (13) and Esc (27), which still reach the open
        /// list to accept or cancel. Only editable DropDown boxes with a Suggest mode are affected.
        /// </summary>
        private void keyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // Нам необходимо отключать выпадающий список в случае, когда включен AutoCmplete, потому что возможно перед нами стоит задача только переместиться
            // к какому-то из совпадений в списке, но ему предшествуют другие совпадения. В данном случае, если список выпадет, то придётся делать кучу нажатий кнопок вниз.
            // Мы же в таком случае будем закрывать список. Таким образом сохранятся все возможности AutoCmplete.
            if (comboBox.DropDownStyle == ComboBoxStyle.DropDown && (comboBox.AutoCompleteMode == AutoCompleteMode.Suggest || comboBox.AutoCompleteMode == AutoCompleteMode.SuggestAppend) && comboBox.DroppedDown && e.KeyChar != (char) 13 && e.KeyChar != 27) // enter and esc keys
                comboBox.DroppedDown = false;
            }    
        }
}
