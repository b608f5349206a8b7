/*
 * Two plain data shapes for Newtonsoft.Json: Pager maps the "now" key to CurrentPage, and
 * Json_Errmsg starts as errno -3 with an empty message.
 */
using Newtonsoft.Json;

public class Pager
{
    [JsonProperty("now")]
    public string CurrentPage { get; set; }

    public string total { get; set; }

    public Pager()
    {
        CurrentPage = "";
        total = "";
    }
}

public class Json_Errmsg
{
    public int errno { get; set; }
    public string errmsg { get; set; }

    public Json_Errmsg()
    {
        errno = -3;
        errmsg = "";
    }
}
