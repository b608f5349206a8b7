/*
 * Makes a TabControl keyboard-driven. Enter on the focused tab strip moves focus into the first
 * control of the selected page. Up and Down switch tabs the way Left and Right do, and every tab
 * change plays the navigation sound.
 */
using System;
using System.Windows.Forms;

namespace Pellerio
{
    public class MSTabControl : TabControl
    {
        public MSTabControl() : base()
        {
            this.KeyDown += tabControl_KeyDown;
            this.SelectedIndexChanged += tabControl_SelectedIndexChanged;
        }

        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            MSSound.navigation();
        }

        void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Acts only when the tab strip itself has focus and the page has a child;
                // otherwise Enter passes on unchanged.
                if (Focused && SelectedTab?.Controls != null && SelectedTab.Controls.Count > 0)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    SelectedTab.Controls[0].Focus();
                }
            }
            else if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                if (Focused)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    Keys key = Keys.None;
                    if (e.KeyData == Keys.Up)
                    {
                        key = Keys.Left;
                    }
                    else
                    {
                        key = Keys.Right;
                    }
                    // Suppresses the original key, then sends the control a key-down message
                    // (0x0100 is WM_KEYDOWN) for Left or Right, so the base control changes tab as
                    // if that arrow had been pressed.
                    Win32API.SendMessage(Handle, 0x0100, (int)key, 0);
                }
            }
        }
    }
}
