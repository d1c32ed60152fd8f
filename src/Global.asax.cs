/*
 * Sets up MVC when the application starts, registering the global filters first and then the URL
 * route table.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace musicx
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
