// Stand-in for the WebActivatorEx package, which is not served here: before the application
// starts, calls the start methods that the site's assemblies name in its attributes, and
// calls their shutdown methods when the application unloads.
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;

[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        readonly Type type;
        readonly string methodName;

        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            var attributes = BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                .SelectMany(a => a.GetCustomAttributes<PreApplicationStartMethodAttribute>()).ToList();
            // Unlike in WebActivatorEx, the shutdown attribute derives from the start attribute
            // here, so it is filtered out.
            foreach (var attribute in attributes.Where(a => !(a is ApplicationShutdownMethodAttribute)))
                attribute.InvokeMethod();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var attribute in attributes.OfType<ApplicationShutdownMethodAttribute>())
                    attribute.InvokeMethod();
            };
        }
    }
}
