// Stand-in for DevExpress.Mvvm.UI.Interactivity.Behavior<T> (DevExpress MVVM UI): replaces the base of behaviours that
// attach to an element (Attach/Detach with OnAttached/OnDetaching and AssociatedObject).
using System;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior : Freezable
    {
        private readonly Type associatedType;

        protected Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        /// <summary>The element the behaviour is attached to.</summary>
        protected DependencyObject AssociatedObjectCore { get; private set; }

        public void Attach(DependencyObject obj)
        {
            if (obj == AssociatedObjectCore) return;
            if (AssociatedObjectCore != null) throw new InvalidOperationException("The behavior is already attached.");
            if (obj != null && !associatedType.IsInstanceOfType(obj))
                throw new InvalidOperationException("The behavior can only be attached to " + associatedType.Name);
            AssociatedObjectCore = obj;
            if (obj != null) OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObjectCore == null) return;
            OnDetaching();
            AssociatedObjectCore = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior()
            : base(typeof(T))
        {
        }

        public T AssociatedObject
        {
            get { return (T)AssociatedObjectCore; }
        }
    }
}
