/*
 * Describes one speech synthesis voice: which engine it belongs to, its index, name, description
 * and language, with the description shown as its text form.
 */
using System;

namespace LanvaRia
{
    /// <summary>
    /// 引擎
    /// 
    /// </summary>
    public enum ENGINE : UInt32
    {

        SAPI5 = 0,//SAPI 5
        AISOUND = 1//AISound.dll,errMessage
    }

    /// <summary>
    /// 语音合成引擎的声音选项
    /// 
    /// </summary>
    public class VoiceCS
    {
        public ENGINE engine;
        public int index;
        public string name, description, language;


        public VoiceCS(ENGINE eng, string name, string desc = "", string lang = "", int index = 0)
        {
            this.engine = eng;
            this.index = index;
            this.name = name;
            // An empty description falls back to the name, so ToString, which returns the
            // description, still shows the name.
            this.description = (desc != "" ? desc : name);
            this.language = lang;
        }

        public override string ToString()
        {
            return this.description;
        }
    }

}
