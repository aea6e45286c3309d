using System;
using strange.extensions.injector.api;

namespace Puzzler
{
    public static class Utils
    {
        public static T CreateAndInject<T>(IInjectionBinder injectionBinder, params object[] args)
        {
            return (T)CreateAndInject(injectionBinder, typeof(T), args);
        }

        public static object CreateAndInject(IInjectionBinder injectionBinder, Type type, params object[] args)
        {
            object instance = Activator.CreateInstance(type, args);
            injectionBinder.injector.Inject(instance, false);

            return instance;
        }
    }
}
