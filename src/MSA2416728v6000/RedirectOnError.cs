/*
 * Hooks the application's Error event and answers unhandled errors with a server-side transfer to
 * the root web.config customErrors default redirect, when one is set.
 */
namespace Sitecore.Support.MSA2416728v6000
{
  using System.Configuration;
  using System.Web;
  using System.Web.Configuration;

  internal class RedirectOnError:IHttpModule
  {
    public void Dispose()
    {
    }

    public void Init(HttpApplication context)
    {
      context.Error+=new System.EventHandler(this.OnError);
    }

    protected void OnError(object sender, System.EventArgs e)
    {
      Configuration rootWebConfig=WebConfigurationManager.OpenWebConfiguration("~");
      CustomErrorsSection customErrorsSection=(CustomErrorsSection)rootWebConfig.GetSection("system.web/customErrors");
      if(customErrorsSection.DefaultRedirect==null)
      {
        return;
      }
      var defaultRedirect=customErrorsSection.DefaultRedirect.ToString();
      // Transfer runs the error page in the same request, so the browser's URL stays unchanged.
      HttpContext.Current.Server.Transfer(defaultRedirect);
    }
  }
}
