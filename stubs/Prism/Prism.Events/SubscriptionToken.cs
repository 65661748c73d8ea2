// Stand-in for Prism: Prism.Events.SubscriptionToken, the handle of one subscription to an event.
using System;

namespace Prism.Events
{
	public class SubscriptionToken : IEquatable<SubscriptionToken>, IDisposable
	{
		private readonly Guid _token;
		private Action<SubscriptionToken> _unsubscribeAction;

		public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
		{
			_unsubscribeAction = unsubscribeAction;
			_token = Guid.NewGuid();
		}

		public bool Equals(SubscriptionToken other)
		{
			return other != null && _token.Equals(other._token);
		}

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj) || Equals(obj as SubscriptionToken);
		}

		public override int GetHashCode()
		{
			return _token.GetHashCode();
		}

		/// <summary>
		/// Disposing the token takes its subscription off the event.
		/// </summary>
		public virtual void Dispose()
		{
			if (_unsubscribeAction != null)
			{
				_unsubscribeAction(this);
				_unsubscribeAction = null;
			}

			GC.SuppressFinalize(this);
		}
	}
}
