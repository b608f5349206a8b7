using System.ComponentModel;

namespace Pellerio
{
    /// <summary>
    /// 播放模式，SkyPlayer.changePlayMode 按 0 到 4 依次切换
    /// </summary>
    public enum PLAYMODE
    {
        /// <summary>
        /// Values must stay contiguous from 0, because changePlayMode steps through 0 to 4.
        /// </summary>
        [Description("单曲播放")]
        SINGLE_PLAY = 0,
        [Description("单曲循环")]
        SINGLE_CIRCULATION = 1,
        [Description("顺序播放")]
        SEQUENTIAL_PLAY = 2,
        [Description("列表循环")]
        SEQUENTIAL_CIRCULATION = 3,
        [Description("随机播放")]
        RANDOM_PLAY = 4
    }
}
