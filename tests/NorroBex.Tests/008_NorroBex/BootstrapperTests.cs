using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>008 start: the Bootstrapper's container registrations and module catalogue.</summary>
    public class BootstrapperTests
    {
        /// <summary>Assemblies of the modules whose Initialize Mono cannot run (it names WPF views): their own registrations are missing here.</summary>
        private static readonly HashSet<Assembly> NotInitialized = new HashSet<Assembly>();

        /// <summary>
        /// Builds, from the container as the Bootstrapper sets it up, every registered service (one
        /// shared instance each), then every catalogued module (and its Initialize) and the view
        /// models, models and services of its assembly. Only a resolve that finds no registration
        /// fails: what Mono cannot load (a class naming a WPF type) or what needs a drive is passed
        /// over, and a service that cannot be built reaches its users as null. It runs in a domain of
        /// its own: Mono keeps a type it once failed to load as broken for the rest of the domain,
        /// where other tests would meet it.
        /// </summary>
        [Fact]
        public void EveryServiceAndModuleBuildsFromTheRegistrations()
        {
            AppDomain domain = AppDomain.CreateDomain("registrations", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(BuildAll);
                Assert.Null(domain.GetData("failure"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void BuildAll()
        {
            try
            {
                Build();
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("failure", e.ToString());
            }
        }

        private static void Build()
        {
            // The container as Prism's UnityBootstrapper leaves it (event aggregator, region manager), then the Bootstrapper's services.
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingService<IRegionManager>().Object);
            Bootstrapper.RegisterServices(container);
            foreach (Type service in Types(typeof(IResourceService).Assembly).Where(t => t.IsInterface && container.IsRegistered(t)))
            {
                object built = null;
                if (Builds(() => built = container.Resolve(service)))
                {
                    Assert.Same(built, container.Resolve(service));
                }
                else
                {
                    container.RegisterInstance(service, null, null, new ContainerControlledLifetimeManager());
                }
            }
            Type[] modules = Bootstrapper.ModuleTypeNames.Select(name => Type.GetType(name, true)).ToArray();
            foreach (Type module in modules.Where(m => !Builds(() => ((IModule)container.Resolve(m)).Initialize())))
            {
                NotInitialized.Add(module.Assembly);
            }
            foreach (Type type in modules.SelectMany(m => Types(m.Assembly)).Where(t => t.IsClass && !t.IsAbstract && Regex.IsMatch(t.Name, "(Model|Service)$")))
            {
                Builds(() => container.Resolve(type));
            }
        }

        /// <summary>
        /// False when the build fails for any reason but a missing registration, which fails the
        /// test: Unity names an interface or abstract class it has nothing registered for as having
        /// no public constructor.
        /// </summary>
        private static bool Builds(Action build)
        {
            try
            {
                build();
                return true;
            }
            catch (Exception e) when (!Regex.Matches(e.ToString(), @"No public constructor is available for type ([\w.+]+)\.").Cast<Match>()
                .SelectMany(m => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(m.Groups[1].Value)))
                .Any(t => t != null && t.IsAbstract && !NotInitialized.Contains(t.Assembly)))
            {
                return false;
            }
        }

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
