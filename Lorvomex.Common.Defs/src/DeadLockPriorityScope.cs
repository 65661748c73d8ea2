/*
 * Holds a per-thread stack of deadlock priorities, seeded with 0, whose top is the current
 * priority. The constructor pushes a value, CurrentDeadLockPriority peeks at it, and Dispose pops
 * the top entry. For example, opening scopes 5 and then -2 gives -2; disposing the inner one gives
 * 5, and disposing both gives 0. Because Dispose pops whatever is on top, scopes must be disposed
 * in reverse order of creation.
 */
namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Zakres określający priorytet zakleszczenia dla bieżącego wątku.
  /// </summary>
  public sealed class DeadLockPriorityScope : IDisposable {
    private const String DLP_KEY = "{F654B530-8C9B-473a-A139-F05400F066CA}";

    private static readonly Int32 defaultDeadLockPriority = 0;

    /// <summary>
    /// Each thread sees its own stack, which starts out null on every thread, so it is created
    /// lazily below.
    /// </summary>
    [ThreadStatic]
    private static Stack<Int32> stack;

    private bool disposed;

    private static Stack<Int32> _DeadLockPriorityStack {
      get {
        if( stack == null ) {
          stack = new Stack<Int32>();
          // Seeding the default keeps Peek on a fresh thread returning 0 instead of throwing on an
          // empty stack.
          stack.Push(defaultDeadLockPriority);
        }
        return stack;
      }
    }

    private static void _Push(Int32 currentDeadLockPriority) {
      lock( _DeadLockPriorityStack ) {
        _DeadLockPriorityStack.Push(currentDeadLockPriority);
      }
    }

    private static Int32 _Pop() {
      lock( _DeadLockPriorityStack ) {
        return _DeadLockPriorityStack.Pop();
      }
    }

    private static Int32 _Peek() {
      lock( _DeadLockPriorityStack ) {
        return _DeadLockPriorityStack.Peek();
      }
    }

    /// <summary>
    /// Otwiera zakres z podanym priorytetem.
    /// </summary>
    /// <param name="currentDeadLockPriority">Priorytet zakleszczenia.</param>
    public DeadLockPriorityScope(Int32 currentDeadLockPriority) {
      _Push(currentDeadLockPriority);
    }

    /// <summary>
    /// Bieżący priorytet zakleszczenia.
    /// </summary>
    public static Int32 CurrentDeadLockPriority {
      get { return _Peek(); }
    }

    /// <summary>
    /// Zamyka zakres.
    /// </summary>
    public void Dispose() {
      if( !this.disposed ) {
        _DeadLockPriorityStack.Pop();
        this.disposed = true;
      }
    }
  }
}
