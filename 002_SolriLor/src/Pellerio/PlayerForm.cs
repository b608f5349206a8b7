/*
 * A window that hosts a SkyPlayer's video control. The constructor moves the control into the form
 * and subscribes to the title-change event; FormClosing undoes both, so the player and its control
 * outlive the form. With KeyPreview on, keys reach formKeyDown before child controls: Escape
 * closes, Enter toggles full screen, and other keys are looked up in the player's shortcut table.
 * Maximize and restore system commands become full-screen enter and leave through the FullScreen
 * helper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pellerio
{
    public class PlayerForm : System.Windows.Forms.Form
    {
        private CommonFunctions.FullScreen fullScreen;
        private SkyPlayer skyPlayer;

        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_RESTORE = 0xF120;

        private void setTitle(string title)
        {
            // BeginInvoke needs a window handle, so title changes arriving before the handle
            // exists are dropped; the Shown handler catches up.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // BeginInvoke queues the update on the form's UI thread, so it works whichever thread
            // raises the event.
            this.BeginInvoke(new Action(() =>
            {
                this.Text = title;
            }), null);
        }
        private void setTitle(object sender, EventArgs e)
        {
            setTitle(skyPlayer.playFormTitle);
        }
        public PlayerForm(SkyPlayer skyPlayer)
        {
            this.skyPlayer = skyPlayer;
            skyPlayer.videoControl.Parent = this;
            skyPlayer.playFormTitleChanged += setTitle;
            StartPosition = FormStartPosition.CenterScreen;
            Width = Height = 500;
            fullScreen = new CommonFunctions.FullScreen();
            KeyDown += formKeyDown;
            Shown += (b, c) =>
              {
                  // Sets the title once here, in case the player's title changed before the handle
                  // existed.
                  if (string.IsNullOrEmpty(Text))
                  {
                      setTitle(null, EventArgs.Empty);
                  }
                  Win32API.SetTopWindow(Handle);
              };
            FormClosing += (b, c) =>
            {
                // Unsubscribing and detaching the video control stop the player from updating a
                // closed form.
                skyPlayer.playFormTitleChanged -= setTitle;
                skyPlayer.videoControl.Parent = null;
            };
            KeyPreview = true;
        }




        public void formKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                if (this != null && !this.IsDisposed)
                {
                    this.Close();
                }
            }
            else
            if (e.KeyData == (Keys.K | Keys.Control))
            {

                // Ctrl+K returns without running any shortcut.
                return;
            }
            else if (e.KeyData == (Keys.Return))
            {
                if (fullScreen.IsFullScreen)
                {
                    fullScreen.LeaveFullScreen(this);
                }
                else
                {
                    fullScreen.EnterFullScreen(this);
                }
                return;
            }
            else { 

            // Any other key runs the player action registered for that exact key combination, if
            // there is one, and is marked handled so child controls don't receive it.
            if (SkyPlayer.playShortKey.ContainsKey(e.KeyData))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SkyPlayer.playShortKey[e.KeyData](skyPlayer);
            }
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                    // Windows uses the low four bits of wParam internally, so they are masked off
                    // before comparing.
                    if (((int)m.WParam & 0xFFF0) == SC_MAXIMIZE)
                    {
                        // Maximize enters full screen and still goes on to base handling.
                        fullScreen.EnterFullScreen(this);
                    }
                    else if (((int)m.WParam & 0xFFF0) == SC_RESTORE)
                    {
                        fullScreen.LeaveFullScreen(this);
                        // Restore leaves full screen and returns early, so the base form never
                        // applies its own restore.
                        return;
                    }

                    break;
            }
            base.WndProc(ref m);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    {
                        // Returning false stops the arrow keys from moving focus between controls,
                        // so they reach KeyDown and the shortcut table.
                        return false;
                    }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(492, 471);
            this.Name = "PlayerForm";
            this.ResumeLayout(false);
        }
    }
}
