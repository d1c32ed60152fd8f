// Stand-in for Ninject, Ninject.Web.Common and Ninject's MVC part: a kernel that builds classes from its bindings and serves MVC as its dependency resolver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDependencyResolver, IDisposable
    {
        Binding<T> Bind<T>();
    }

    public class Binding<T>
    {
        internal StandardKernel kernel;

        public void To<TImplementation>() where TImplementation : T
        {
            kernel.bindings[typeof(T)] = () => kernel.Create(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        /// <summary>
        /// This holds one factory per type, so binding a type again overwrites the earlier entry,
        /// whereas Ninject keeps every binding.
        /// </summary>
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public Binding<T> Bind<T>()
        {
            return new Binding<T> { kernel = this };
        }

        public object GetService(Type type)
        {
            Func<object> create;
            if (bindings.TryGetValue(type, out create))
                return create();
            return type.IsAbstract || type.IsInterface ? null : Create(type);
        }

        public IEnumerable<object> GetServices(Type type)
        {
            // Yields at most one service because only one binding is kept per type, whereas
            // Ninject's resolver returns every binding for the type.
            return new[] { GetService(type) }.Where(service => service != null);
        }

        internal object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => GetService(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class OnePerRequestHttpModule : NinjectHttpModule { }
    public class HttpApplicationInitializationHttpModule : NinjectHttpModule { }
}
