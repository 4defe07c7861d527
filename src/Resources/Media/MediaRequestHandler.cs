/*
 * Sends media requests whose item the current user cannot get to the site's login page, or to the
 * item-not-found page when the item is missing.
 */
namespace Sitecore.Support.Resources.Media
{
  using System.Web;
  using System.Web.Caching;
  using Sitecore;
  using Sitecore.Configuration;
  using Sitecore.Diagnostics;
  using Sitecore.Resources;
  using Sitecore.Resources.Media;
  using Sitecore.SecurityModel;
  using Sitecore.Sites;
  internal class MediaRequestHandler:Sitecore.Resources.Media.MediaRequestHandler
  {
    #region Public methods
    public override void ProcessRequest(HttpContext context)
    {
      Assert.ArgumentNotNull(context,"context");
      MediaRequest request=MediaManager.ParseMediaRequest(context.Request);
      if(request!=null)
      {
        Media media=MediaManager.GetMedia(request.MediaUri);
        if(media==null)
        {
          // Retrying without security checks tells an item hidden from this user apart from one
          // that does not exist.
          using(new SecurityDisabler())
          {
            media=MediaManager.GetMedia(request.MediaUri);
          }
          var defaultMediaNotFoundPage=media==null?Settings.ItemNotFoundUrl:Context.Site.LoginPage;
          // The setting picks a server-side transfer, which keeps the requested URL, or a client
          // redirect to the chosen page.
          if(Settings.RequestErrors.UseServerSideRedirect)
          {
            HttpContext.Current.Server.Transfer(defaultMediaNotFoundPage);
          }
          else
          {
            HttpContext.Current.Response.Redirect(defaultMediaNotFoundPage);
          }
        }
      }
      base.ProcessRequest(context);
    }
    #endregion
  }
}
