// Stand-in for Prism.Unity: Prism.Unity.UnityContainerExtension, Prism's container abstractions handed on
// to the Unity container (served package Unity 5.11).
using System;
using Prism.Ioc;
using Unity;
using Unity.Events;
using Unity.Lifetime;

namespace Prism.Unity
{
	public class UnityContainerExtension : IContainerExtension<IUnityContainer>
	{
		public UnityContainerExtension()
			: this(new UnityContainer())
		{
		}

		/// <summary>
		/// The extension puts itself into the container under each of its Prism interfaces, so
		/// modules and services can take it in their constructors.
		/// </summary>
		public UnityContainerExtension(IUnityContainer container)
		{
			Instance = container;
			Instance.AddExtension(new ArrayMappingExtension());
			Instance.RegisterInstance<IContainerExtension>(this, new ExternallyControlledLifetimeManager());
			Instance.RegisterInstance<IContainerProvider>(this, new ExternallyControlledLifetimeManager());
			Instance.RegisterInstance<IContainerRegistry>(this, new ExternallyControlledLifetimeManager());
		}

		public IUnityContainer Instance { get; }

		public void FinalizeExtension()
		{
		}

		public IContainerRegistry RegisterInstance(Type type, object instance)
		{
			Instance.RegisterInstance(type, instance);
			return this;
		}

		public IContainerRegistry RegisterSingleton(Type from, Type to)
		{
			Instance.RegisterSingleton(from, to);
			return this;
		}

		public IContainerRegistry RegisterSingleton(Type from, Type to, string name)
		{
			Instance.RegisterSingleton(from, to, name);
			return this;
		}

		public IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod)
		{
			Instance.RegisterFactory(type, c => factoryMethod(this), new ContainerControlledLifetimeManager());
			return this;
		}

		public IContainerRegistry Register(Type from, Type to)
		{
			Instance.RegisterType(from, to);
			return this;
		}

		public IContainerRegistry Register(Type from, Type to, string name)
		{
			Instance.RegisterType(from, to, name);
			return this;
		}

		public IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod)
		{
			Instance.RegisterFactory(type, c => factoryMethod(this));
			return this;
		}

		public bool IsRegistered(Type type)
		{
			return Instance.IsRegistered(type);
		}

		public object Resolve(Type type)
		{
			return Instance.Resolve(type);
		}

		public object Resolve(Type type, string name)
		{
			return Instance.Resolve(type, name);
		}

		/// <summary>
		/// A type mapped to an array type (e.g. IEnumerable&lt;T&gt; to T[]) resolves, as in Prism's container, to the
		/// array of every named registration of the element type; Unity 5.11 would try to build the array through its
		/// constructor. The mapping is registered again as a factory that resolves the array.
		/// </summary>
		private class ArrayMappingExtension : global::Unity.Extension.UnityContainerExtension
		{
			protected override void Initialize()
			{
				Context.Registering += OnRegistering;
			}

			private void OnRegistering(object sender, RegisterEventArgs e)
			{
				if (e.TypeTo == null || !e.TypeTo.IsArray || e.TypeFrom == null || e.TypeFrom == e.TypeTo)
					return;
				Type arrayType = e.TypeTo;
				Container.RegisterFactory(e.TypeFrom, e.Name, c => c.Resolve(arrayType),
					(IFactoryLifetimeManager)(e.LifetimeManager?.CreateLifetimePolicy() ?? new TransientLifetimeManager()));
			}
		}
	}
}
