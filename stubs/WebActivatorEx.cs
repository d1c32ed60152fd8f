// Stand-in for WebActivatorEx: calls the start methods that the site's assemblies name when the site starts, and their shutdown methods when it stops.
using System;
using System.Linq;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Start")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public readonly Action Invoke;

        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Invoke = () => type.GetMethod(methodName).Invoke(null, null);
        }
    }

    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Start()
        {
            Invoke(typeof(PreApplicationStartMethodAttribute));
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke(typeof(ApplicationShutdownMethodAttribute));
        }

        static void Invoke(Type attributeType)
        {
            // Calls the methods in the order the assemblies and attributes are found, with no
            // Order setting, whereas WebActivatorEx sorts them by Order.
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributes(attributeType, false)))
                if (a.GetType() == attributeType)
                    ((PreApplicationStartMethodAttribute)a).Invoke();
        }
    }
}
