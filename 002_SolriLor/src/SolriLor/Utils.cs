/*
 * Area classes form a three-level tree, Province to City to Town, and each shows its name through
 * ToString. PhotoToListView runs a caller-supplied action on a background thread and downloads
 * images with getImage. It keeps the current request in a field so that stop can abort it along
 * with the thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Drawing;

namespace SolriLor {
  public class AreaClass {
	  public string code { get; set; }
	  public string name { get; set; }
	  public override string ToString() {
	  	return this.name;
	  }
  }
  public class Town : AreaClass { }
  public class City : AreaClass {
  	public Town[] childs { get; set; }
  }
  public class Province : AreaClass {
    public City[] childs { get; set; }
  }

  public class PhotoToListView {
    private Thread td;
    private HttpWebRequest req;
    private Action callback;
    public PhotoToListView(Action callback) {
	  this.callback = callback;
    }
    public void start() {
		td = new Thread (() => {
			if (callback == null) return;
			try {
				callback();
			} catch { }
		});
		td.IsBackground = true;
		td.Start ();
    }

    public void stop(){
	  if (!this.isBusy())return;
	  this.req?.Abort();
	  this.td?.Abort();
	  this.td.Join();
	  this.req = null;
	  this.td = null;
    }

    public bool isBusy(){
	  if(!(this.td == null || !this.td.IsAlive))return true;
	  return false;
    }

    public Image getImage(string url) {
      try {
      this.req = HttpWebRequest.Create(url) as HttpWebRequest;
      // The timeout is in milliseconds, so this allows 100 seconds.
      this.req.Timeout = 100000;
      using (WebResponse resp = req.GetResponse()) {
        using (Stream sr = resp.GetResponseStream()) {
		  // The image needs its stream for as long as it lives, so it gets a copy that stays open.
		  MemoryStream ms = new MemoryStream();
		  sr.CopyTo(ms);
		  return Image.FromStream(ms);
        }
      }
      } catch {
		  // Any failure yields null, so callers must check the result.
		  return null;
      }
    }
  }
}
