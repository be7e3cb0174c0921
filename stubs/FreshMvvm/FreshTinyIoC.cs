// Stand-in for FreshMvvm's FreshTinyIoC and FreshIOC: a container with instance, type and named registrations, singletons and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FreshMvvm
{
    public interface IRegisterOptions
    {
        IRegisterOptions AsSingleton();
        IRegisterOptions AsMultiInstance();
    }

    public interface IFreshIOC
    {
        IRegisterOptions Register<RegisterType>(RegisterType instance) where RegisterType : class;
        IRegisterOptions Register<RegisterType>(RegisterType instance, string name) where RegisterType : class;
        IRegisterOptions Register<RegisterType, RegisterImplementation>() where RegisterType : class where RegisterImplementation : class, RegisterType;
        IRegisterOptions Register<RegisterType, RegisterImplementation>(RegisterImplementation instance) where RegisterType : class where RegisterImplementation : class, RegisterType;
        ResolveType Resolve<ResolveType>() where ResolveType : class;
        ResolveType Resolve<ResolveType>(string name) where ResolveType : class;
        object Resolve(Type resolveType);
        void Unregister<RegisterType>();
        void Unregister<RegisterType>(string name);
    }

    public static class FreshIOC
    {
        public static IFreshIOC Container => FreshTinyIoC.FreshTinyIoCContainer.Current;
    }
}

namespace FreshTinyIoC
{
    public class FreshTinyIoCResolutionException : Exception
    {
        public FreshTinyIoCResolutionException(Type type, Exception inner = null)
            : base("Unable to resolve type: " + type.FullName, inner)
        {
        }
    }

    public sealed class FreshTinyIoCContainer : FreshMvvm.IFreshIOC
    {
        sealed class Registration : FreshMvvm.IRegisterOptions
        {
            public Type Implementation;
            public object Instance;
            public bool Singleton;

            public FreshMvvm.IRegisterOptions AsSingleton()
            {
                Singleton = true;
                return this;
            }

            public FreshMvvm.IRegisterOptions AsMultiInstance()
            {
                // This throws InvalidOperationException here, where FreshTinyIoC refuses to make
                // an instance registration multi-instance with its own registration exception.
                if (Implementation == null)
                    throw new InvalidOperationException("An instance registration cannot be multi-instance.");
                Singleton = false;
                Instance = null;
                return this;
            }
        }

        readonly Dictionary<(Type, string), Registration> _registrations = new Dictionary<(Type, string), Registration>();

        FreshTinyIoCContainer()
        {
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, FreshTinyIoCContainer> _byProcess = new System.Runtime.CompilerServices.ConditionalWeakTable<object, FreshTinyIoCContainer>();

        // One container a process (Phone.Reset starts a new one); what an old process's tasks still do resolves from its own.
        public static FreshTinyIoCContainer Current => _byProcess.GetValue(Xamarin.Forms.Stubs.Phone.Process, _ => new FreshTinyIoCContainer());

        FreshMvvm.IRegisterOptions Add(Type type, string name, Registration registration)
        {
            lock (_registrations)
                _registrations[(type, name ?? "")] = registration;
            return registration;
        }

        public FreshMvvm.IRegisterOptions Register<RegisterType>(RegisterType instance) where RegisterType : class
        {
            return Register(instance, "");
        }

        public FreshMvvm.IRegisterOptions Register<RegisterType>(RegisterType instance, string name) where RegisterType : class
        {
            return Add(typeof(RegisterType), name, new Registration { Instance = instance, Singleton = true });
        }

        public FreshMvvm.IRegisterOptions Register<RegisterType, RegisterImplementation>() where RegisterType : class where RegisterImplementation : class, RegisterType
        {
            var type = typeof(RegisterType);
            return Add(type, "", new Registration { Implementation = typeof(RegisterImplementation), Singleton = type.IsInterface || type.IsAbstract });
        }

        public FreshMvvm.IRegisterOptions Register<RegisterType, RegisterImplementation>(RegisterImplementation instance) where RegisterType : class where RegisterImplementation : class, RegisterType
        {
            return Add(typeof(RegisterType), "", new Registration { Instance = instance, Singleton = true });
        }

        public void Unregister<RegisterType>()
        {
            Unregister<RegisterType>("");
        }

        public void Unregister<RegisterType>(string name)
        {
            lock (_registrations)
                _registrations.Remove((typeof(RegisterType), name ?? ""));
        }

        public ResolveType Resolve<ResolveType>() where ResolveType : class
        {
            return (ResolveType)Resolve(typeof(ResolveType), "");
        }

        public ResolveType Resolve<ResolveType>(string name) where ResolveType : class
        {
            return (ResolveType)Resolve(typeof(ResolveType), name);
        }

        public object Resolve(Type resolveType)
        {
            return Resolve(resolveType, "");
        }

        public bool CanResolve(Type type)
        {
            return CanResolve(type, 0);
        }

        Registration Find(Type type, string name)
        {
            lock (_registrations)
                return _registrations.TryGetValue((type, name ?? ""), out var registration) ? registration : null;
        }

        object Resolve(Type type, string name)
        {
            var registration = Find(type, name);
            if (registration == null)
            {
                if (!IsConstructible(type))
                    throw new FreshTinyIoCResolutionException(type);
                return Construct(type);
            }
            if (registration.Instance != null)
                return registration.Instance;
            if (!registration.Singleton)
                return Construct(registration.Implementation);
            lock (registration)
            {
                if (registration.Instance == null)
                    registration.Instance = Construct(registration.Implementation);
                return registration.Instance;
            }
        }

        static bool IsConstructible(Type type)
        {
            return type.IsClass && !type.IsAbstract && type != typeof(string) && !type.IsGenericTypeDefinition && !typeof(Delegate).IsAssignableFrom(type);
        }

        bool CanResolve(Type type, int depth)
        {
            if (Find(type, "") != null)
                return true;
            if (depth > 20 || !IsConstructible(type))
                return false;
            return type.GetConstructors().Any(c => c.GetParameters().All(p => CanResolve(p.ParameterType, depth + 1)));
        }

        object Construct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType, 1)));
            if (constructor == null)
                throw new FreshTinyIoCResolutionException(type);
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType, "")).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw new FreshTinyIoCResolutionException(type, ex.InnerException);
            }
        }
    }
}
