namespace ASP
{
    /// <summary>The site's application class, named by the pages' ApplicationInstance.</summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
