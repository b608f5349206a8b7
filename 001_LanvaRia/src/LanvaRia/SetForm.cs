using System;
using System.Windows.Forms;

namespace LanvaRia
{
    /// <summary>
    /// 语音设置对话框：设备、语音库（两种引擎）、语速、音量、风格、试听和保存
    /// </summary>
    public partial class SetForm : Form
    {
        private TTS tts;
        /// <summary>
        /// Stays true until the constructor has filled every control, so the change handlers skip
        /// writing back to tts the values just read from it.
        /// </summary>
        private bool loading = true;

        public SetForm(TTS tts, string title)
        {
            InitializeComponent();
            this.tts = tts;
            this.Text = title;
            deviceComboBox.Items.AddRange(tts.getDevices());
            int device = tts.getDevice();
            // An out-of-range stored device or style leaves the list with no selection.
            if (device >= 0 && device < deviceComboBox.Items.Count)
            {
                deviceComboBox.SelectedIndex = device;
            }
            string voice = tts.getVoice();
            foreach (VoiceCS vc in tts.getVoices())
            {
                voiceComboBox.Items.Add(vc);
                // A voice is selected only when both engine and name match, so a voice of the same
                // name under the other engine stays unselected.
                if (vc.engine == tts.curEngine && vc.name.Equals(voice))
                {
                    voiceComboBox.SelectedItem = vc;
                }
            }
            // TrackBar.Value throws outside Minimum..Maximum (0..100), so stored values are
            // clamped, e.g. 130 becomes 100 and -5 becomes 0.
            speedTrackBar.Value = Math.Max(0, Math.Min(100, tts.getSpeed()));
            volumeTrackBar.Value = Math.Max(0, Math.Min(100, tts.getVolume()));
            int style = tts.getStyle();
            if (style >= 0 && style < styleComboBox.Items.Count)
            {
                styleComboBox.SelectedIndex = style;
            }
            setControls();
            loading = false;
        }

        private void setControls()
        {
            // Style can be changed only on the AISOUND engine and only when getStyle returns a
            // non-negative index.
            styleComboBox.Enabled = tts.curEngine == ENGINE.AISOUND && tts.getStyle() >= 0;
            pauseButton.Enabled = tts.speakState == TTS.SpeakState.SPEAKING;
            resumeButton.Enabled = tts.speakState == TTS.SpeakState.PAUSE;
            // Stop is enabled exactly when Pause or Resume is.
            stopButton.Enabled = pauseButton.Enabled || resumeButton.Enabled;
        }

        private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                tts.setDevice(deviceComboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// 另一引擎的语音库：切换引擎，像TTS.initial一样先设设备、语速、音量，再设语音库
        /// </summary>
        private void voiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            VoiceCS vc = voiceComboBox.SelectedItem as VoiceCS;
            if (loading || vc == null)
            {
                return;
            }
            // Switching engine stops current speech, then gives the new engine the dialog's
            // device, speed and volume before the voice, in the same order as TTS.initial.
            if (vc.engine != tts.curEngine)
            {
                stopSpeaking();
                tts.curEngine = vc.engine;
                // SelectedIndex is -1 when no device is selected, so it falls back to device 0.
                tts.setDevice(Math.Max(0, deviceComboBox.SelectedIndex));
                tts.setSpeed(speedTrackBar.Value);
                tts.setVolume(volumeTrackBar.Value);
            }
            tts.setVoice(vc.name);
            setControls();
        }

        private void speedTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                tts.setSpeed(speedTrackBar.Value);
            }
        }

        private void volumeTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                tts.setVolume(volumeTrackBar.Value);
            }
        }

        private void styleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                tts.setStyle(styleComboBox.SelectedIndex);
            }
        }

        private void speakButton_Click(object sender, EventArgs e)
        {
            tts.speak(testTextBox.Text, true, speakEnd, null, false);
            setControls();
        }

        /// <summary>
        /// 朗读结束的回调来自其他线程
        /// </summary>
        private void speakEnd(object pm)
        {
            if (!IsDisposed && IsHandleCreated)
            {
                // The callback may come from another thread, so control updates are marshalled to
                // the UI thread. BeginInvoke needs a live handle, hence the check.
                BeginInvoke(new Action(() =>
                {
                    tts.speakState = TTS.SpeakState.SPEAKED;
                    setControls();
                }));
            }
        }

        private void pauseButton_Click(object sender, EventArgs e)
        {
            tts.pause();
            setControls();
        }

        private void resumeButton_Click(object sender, EventArgs e)
        {
            tts.resume();
            setControls();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            tts.stop();
            setControls();
        }

        /// <summary>
        /// Aisound写入它的全部键（风格、音调），随后TTS写入当前引擎的设备、语音库、语速、音量
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // When aisound is null, only the TTS settings are saved.
            if (tts.aisound != null)
            {
                tts.aisound.save();
            }
            tts.save();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Speech is stopped on every close path: the Close button, Escape through
            // CancelButton, or the window frame.
            stopSpeaking();
        }

        private void stopSpeaking()
        {
            if (tts.speakState == TTS.SpeakState.SPEAKING || tts.speakState == TTS.SpeakState.PAUSE)
            {
                tts.stop();
            }
        }
    }
}
