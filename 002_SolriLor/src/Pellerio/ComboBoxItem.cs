/*
 * Pairs display text with any tag object; ToString returns the text, which is what list controls
 * such as ComboBox show for an item.
 */
namespace Pellerio
{
    public class ComboBoxItem
    {
        string _text;
        object _tag;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
