// Stand-in for Prism: Prism.Events.DelegateReference, a delegate held strongly or weakly.
using System;
using System.Reflection;

namespace Prism.Events
{
	/// <summary>
	/// A weakly held delegate does not keep its target alive: once the target is collected the
	/// reference yields null and the subscription is dropped at the next publish.
	/// </summary>
	internal class DelegateReference
	{
		private readonly Delegate _delegate;
		private readonly WeakReference _weakTarget;
		private readonly MethodInfo _method;
		private readonly Type _delegateType;

		public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
		{
			if (@delegate == null)
				throw new ArgumentNullException(nameof(@delegate));

			if (keepReferenceAlive || @delegate.Target == null)
			{
				_delegate = @delegate;
			}
			else
			{
				_weakTarget = new WeakReference(@delegate.Target);
				_method = @delegate.GetMethodInfo();
				_delegateType = @delegate.GetType();
			}
		}

		public Delegate Target
		{
			get
			{
				if (_delegate != null)
					return _delegate;

				object target = _weakTarget.Target;
				if (target == null)
					return null;

				return _method.CreateDelegate(_delegateType, target);
			}
		}
	}
}
