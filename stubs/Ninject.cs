// Stand-in for the Ninject package, which is not served here: a kernel that records
// bindings and builds each requested type from its binding or through its constructor.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingBuilder<T> Bind<T>();
        object TryGet(Type type);
    }

    public class BindingBuilder<T>
    {
        readonly StandardKernel kernel;

        public BindingBuilder(StandardKernel kernel)
        {
            this.kernel = kernel;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            kernel.Bindings[typeof(T)] = () => kernel.TryGet(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.Bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> Bindings = new Dictionary<Type, Func<object>>();

        public BindingBuilder<T> Bind<T>()
        {
            return new BindingBuilder<T>(this);
        }

        // Gives null for an interface or abstract type with no binding, as Ninject's TryGet does.
        public object TryGet(Type type)
        {
            Func<object> create;
            if (Bindings.TryGetValue(type, out create))
                return create();
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (type.IsAbstract || constructor == null)
                return null;
            return constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            // This only forgets bindings, while Ninject's kernel also disposes the objects it
            // holds in scopes.
            Bindings.Clear();
        }
    }
}
