/*
 * Defines the playable media record. Json.NET serializes only name, plus path in SimpleMediaInfo;
 * the raw JSON text, the type name and all playback handlers are marked JsonIgnore. Every handler
 * property starts as a no-op lambda, so it can be invoked without a null check. getPlayPathAsync
 * passes the playable path to a callback: the base class passes an empty string, and
 * SimpleMediaInfo passes its stored path synchronously.
 */
using System;
using Newtonsoft.Json;

namespace Pellerio
{
   public class BaseMediaInfo
   {
       public string name { get; set; }

       [JsonIgnore]
       public string jsonData { get; set; }

       [JsonIgnore]
       public string typeName { get; set; }

       /// <summary>
       /// Handlers are plain properties: assigning replaces the no-op default, += adds to it, and
       /// assigning null makes later direct invocations throw.
       /// </summary>
       [JsonIgnore]
       public EventHandler playFormTitleChanged { get; set; } = (sender, e) => { };//播放软件窗口标题改变事件

       [JsonIgnore]
       public EventHandler encounteredError { get; set; } = (sender, e) => { };//遇到错误
       [JsonIgnore]
       public EventHandler endReached { get; set; } = (sender, e) => { };//播放结束事件
       [JsonIgnore]
       public EventHandler getPlayAddressAsynced { get; set; } = (sender, e) => { };
       [JsonIgnore]
       public EventHandler played { get; set; } = (sender, e) => { };//歌曲开始播放
       [JsonIgnore]
       public EventHandler stopped { get; set; } = (sender, e) => { };//播放停止
       [JsonIgnore]
       public EventHandler opening { get; set; } = (sender, e) => { };//正在准备解析播放媒体流
       [JsonIgnore]
       public EventHandler playing { get; set; } = (sender, e) => { };//正在播放
       [JsonIgnore]
       public EventHandler buffering { get; set; } = (sender, e) => { };//缓冲
       [JsonIgnore]
       public EventHandler paused { get; set; } = (sender, e) => { };//暂停事件
       [JsonIgnore]
       public EventHandler mediaChanged { get; set; } = (sender, e) => { };//歌曲切换
       [JsonIgnore]
       public EventHandler positionChanged { get; set; } = (sender, e) => { };//歌曲进度条改变事件
       [JsonIgnore]
       public EventHandler timeChanged { get; set; } = (sender, e) => { };//进度时间改变事件
       [JsonIgnore]
       public EventHandler volumeChanged { get; set; } = (sender, e) => { };//音量改变事件
       [JsonIgnore]
       public EventHandler rateChanged { get; set; } = (sender, e) => { };//速度改变事件
       [JsonIgnore]
       public EventHandler muteChanged { get; set; } = (sender, e) => { };//静音状态改变事件

       /// <summary>
       /// Calls back at once with ""; the AsyncRequest argument is ignored here and exists for
       /// overrides.
       /// </summary>
       public virtual void getPlayPathAsync(Action<string> callBack, AsyncRequest ar)
        {
            if (callBack != null)
                callBack("");
        }
    }
   public class SimpleMediaInfo : BaseMediaInfo
   {
       public string path { get; set; }

       public SimpleMediaInfo() { }

       public SimpleMediaInfo(string path)
       {
           this.path = path;
           string name;
           try
           {
               // Takes the last path segment and URL-unescapes it, so "C:\Music\My%20Song.mp3"
               // gives "My Song.mp3". Any exception, such as one from a null path, falls back to
               // the raw path.
               name = Uri.UnescapeDataString(System.IO.Path.GetFileName(path));
           }
           catch
           {
               name = path;
           }
           this.name = name;
       }
       public SimpleMediaInfo(string path, string name)
       {
           this.name = name;
           this.path = path;
       }

       public override void getPlayPathAsync(Action<string> callBack, AsyncRequest ar)
       {
           if (callBack != null)
               callBack(path);
       }

       /// <summary>
       /// Equal only to another SimpleMediaInfo with the same name and path, compared ordinally, so
       /// the same file stored under two names is unequal.
       /// </summary>
       public override bool Equals(object obj) {

           SimpleMediaInfo b = obj as SimpleMediaInfo;
           if (b == null)
           {
               return false;
           }
           else { 
           return b.name == name && b.path == path;
           }
       }

   }
}
