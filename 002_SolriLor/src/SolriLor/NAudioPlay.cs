/*
 * Plays one audio file at a time through a WaveOutEvent device and an AudioFileReader held in two
 * fields. play(fileName) releases any previous pair before opening the new one. When playback
 * stops, the reader is rewound so that play() starts again from the beginning.
 */
using NAudio.Wave;
using System.IO;

namespace SolriLor
{
    public class NAudioPlay
    {
        private IWavePlayer _device;
        private AudioFileReader _reader;

        /// <summary>
        /// 播放音频文件
        /// </summary>
        /// <param name="fileName"></param>
        public void play(string fileName)
        {
            // An empty name or a missing file returns without touching the current playback.
            if (string.IsNullOrEmpty(fileName)) return;
            if (!File.Exists(fileName)) return;
            DisposeAll();
            try
            {
                _device = new WaveOutEvent(); 
                _reader = new AudioFileReader(fileName); 
                _device.Init(_reader);
                _device.PlaybackStopped += Device_OnPlaybackStopped;
                this.play();
                return;
            }
            catch
            {
                // On any failure both fields end up null, so play(), stop() and Pause() then do
                // nothing.
                DisposeAll();
            }
        }

        /// <summary>
        /// 播放当前音频
        /// </summary>
        public void play()
        {
            _device?.Play();
        }

        /// <summary>
        /// 播放结束的事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="arg"></param>
        private void Device_OnPlaybackStopped(object obj, StoppedEventArgs arg)
        {
            this.stop();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void stop()
        {
            _device?.Stop();
            // Rewinding to 0 here is what makes a later play() restart from the beginning rather
            // than resume at the end.
            if (_reader != null)
                _reader.Position = 0;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            _device?.Pause();
        }

        /// <summary>
        /// 释放设备
        /// </summary>
        private void DisposeDevice()
        {
            if (_device != null)
            {
                // The handler is unsubscribed before disposal, so the device's stop event no
                // longer calls stop on this instance.
                _device.PlaybackStopped -= Device_OnPlaybackStopped;
                _device?.Dispose();
                _device = null;
            } 
        }

        /// <summary>
        /// 释放所有
        /// </summary>
        public void DisposeAll()
        {
            _reader?.Dispose();
            _reader = null;
            DisposeDevice();
        }
    }
}
