// Stand-in for Owin and Microsoft.Owin with its cookie sign-in: runs the site's OWIN start-up class when the site starts and takes its settings; it signs nobody in.
using System;
using System.Linq;
using Microsoft.Owin;
using Microsoft.Owin.Security.Cookies;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(Owin.AppBuilder), "Start")]

namespace Owin
{
    public interface IAppBuilder { }

    public class AppBuilder : IAppBuilder
    {
        public static void Start()
        {
            foreach (OwinStartupAttribute a in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributes(typeof(OwinStartupAttribute), false)))
                a.StartupType.GetMethod("Configuration").Invoke(Activator.CreateInstance(a.StartupType), new object[] { new AppBuilder() });
        }
    }

    public static class AppBuilderExtensions
    {
        /// <summary>
        /// Returns the builder unchanged and ignores the options, whereas Microsoft.Owin adds
        /// cookie middleware to the pipeline.
        /// </summary>
        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, CookieAuthenticationOptions options)
        {
            return app;
        }

        public static IAppBuilder UseExternalSignInCookie(this IAppBuilder app, string externalAuthenticationType)
        {
            return app;
        }
    }
}

namespace Microsoft.Owin
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType;
        }

        public Type StartupType { get; }
    }

    public struct PathString
    {
        /// <summary>
        /// The value is dropped here, whereas Microsoft.Owin's PathString keeps it.
        /// </summary>
        public PathString(string value) { }
    }
}

namespace Microsoft.Owin.Security.Cookies
{
    public class CookieAuthenticationOptions
    {
        public string AuthenticationType { get; set; }
        public PathString LoginPath { get; set; }
    }
}
