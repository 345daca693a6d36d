/*
 * Exposes a script-callable web method that turns every file in the site's Images folder into a
 * slide, one per file, in the order the directory listing returns them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Data.SqlClient;
using System.Net.Mail;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class SlideShow : System.Web.Services.WebService
{
    public SlideShow()
    {
    }

    [WebMethod]
    [ScriptMethod]
    public AjaxControlToolkit.Slide[] GetSlides()
    {
        // GetFiles is called without a search pattern, so every file in the folder becomes a
        // slide, whatever its type.
        string[] files = System.IO.Directory.GetFiles(Server.MapPath("~/Images"));
        // One slot per file, so an empty folder returns an empty array.
        AjaxControlToolkit.Slide[] objSlide = new AjaxControlToolkit.Slide[files.Length];
        for (int j = 0; j < files.Length; j++)
        {
            // Splitting on either path separator keeps only the file name, used both for the
            // relative path and the caption.
            string[] name = files[j].Split("\\/".ToCharArray());
            // The empty third argument leaves each slide without a description.
            objSlide[j] = new AjaxControlToolkit.Slide("Images/" + name[name.Length - 1], name[name.Length - 1], "");
        }
        return objSlide;
    }
}
