// Stand-in for the CMS kernel: only the members that the patch calls.
namespace Sitecore
{
  public static class Context
  {
    /// <summary>
    /// Each access builds a new SiteContext here, whereas Sitecore's Context.Site gives the site
    /// resolved for the current request, which can be null.
    /// </summary>
    public static Sites.SiteContext Site=>new Sites.SiteContext();
  }
}
namespace Sitecore.Sites
{
  public class SiteContext
  {
    public string LoginPage=>System.Web.Configuration.WebConfigurationManager.AppSettings["LoginPage"];
  }
}
namespace Sitecore.Configuration
{
  using System.Web.Configuration;

  public static class Settings
  {
    /// <summary>
    /// This stub reads web.config appSettings, whereas Sitecore reads its settings from its own
    /// sitecore configuration section.
    /// </summary>
    public static string ItemNotFoundUrl=>WebConfigurationManager.AppSettings["ItemNotFoundUrl"];

    public static class RequestErrors
    {
      public static bool UseServerSideRedirect=>WebConfigurationManager.AppSettings["RequestErrors.UseServerSideRedirect"]=="true";
    }
  }
}
namespace Sitecore.Diagnostics
{
  public static class Assert
  {
    public static void ArgumentNotNull(object argument,string name)
    {
      if(argument==null)
      {
        throw new System.ArgumentNullException(name);
      }
    }
  }
}
namespace Sitecore.SecurityModel
{
  public class SecurityDisabler:System.IDisposable
  {
    [System.ThreadStatic]
    internal static int Open;

    public SecurityDisabler()
    {
      Open++;
    }

    public void Dispose()
    {
      Open--;
    }
  }
}
namespace Sitecore.Resources.Media
{
  using System.IO;
  using System.Web;
  using System.Web.Security;
  using Sitecore.SecurityModel;

  public class MediaRequest
  {
    public string MediaUri;
  }

  public class Media
  {
    public string FilePath;
  }

  public static class MediaManager
  {
    public static MediaRequest ParseMediaRequest(HttpRequest request)
    {
      string path=request.AppRelativeCurrentExecutionFilePath;
      if(!path.StartsWith("~/-/media/"))
      {
        return null;
      }
      return new MediaRequest{MediaUri="~/App_Data/media/"+path.Substring(10)};
    }

    public static Media GetMedia(string mediaUri)
    {
      string filePath=HttpContext.Current.Server.MapPath(mediaUri);
      if(!File.Exists(filePath)||SecurityDisabler.Open==0&&!UrlAuthorizationModule.CheckUrlAccessForPrincipal(mediaUri,HttpContext.Current.User,"GET"))
      {
        return null;
      }
      return new Media{FilePath=filePath};
    }
  }

  public class MediaRequestHandler:IHttpHandler
  {
    public bool IsReusable=>true;

    public virtual void ProcessRequest(HttpContext context)
    {
      MediaRequest request=MediaManager.ParseMediaRequest(context.Request);
      Media media=request==null?null:MediaManager.GetMedia(request.MediaUri);
      if(media==null)
      {
        context.Response.StatusCode=404;
        return;
      }
      context.Response.ContentType=MimeMapping.GetMimeMapping(media.FilePath);
      context.Response.WriteFile(media.FilePath);
    }
  }
}
