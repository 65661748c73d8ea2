using System;
using System.Collections.Generic;
using System.Threading;
using Lorvomex.Common.Defs.Tracing;


namespace Lorvomex.Common.Defs {
	/// <summary>
	/// Scopes on one thread form a stack: a new scope becomes the child of the scope on top, and
	/// Dispose pops the top. Scopes must therefore be disposed in reverse order of creation, as
	/// using blocks do.
	/// </summary>
	public class OperationProgressScope : IDisposable {
		/// <summary>
		/// Each thread has its own stack, so nesting never crosses threads. A thread-static field
		/// is not initialized per thread, which is why the constructor creates the stack on first
		/// use.
		/// </summary>
		[ThreadStatic]
		private static Stack<OperationProgressScope> progressStack;
		private OperationProgressScope parentScope;
		#region Scope properties
		DateTime scopeTimeBegin = DateTime.Now;
		TimeSpan operationDuration = TimeSpan.Zero;
		double nestedSteps;
		double beforeNestedSteps;
		double currentSteps;
		double allSteps;
		string scopeName_;
		string currentOperation;
		protected DateTime lastChange = EVRIVIKDateTime.MinValue;
		DateTime operationBeginTime;
		#endregion

		#region Constructors
		public OperationProgressScope(string scopeName)
			: this(scopeName, 100) { }
		public OperationProgressScope(double steps)
			: this(null, steps) { }

		public OperationProgressScope(string scopeName, double steps) {
			lock (typeof(OperationProgressScope)) {
				// Zero or negative totals are rejected so that progress never divides by zero or a
				// negative number.
				if (steps <= 0)
					throw new Exception("OperationProgressScope: Konstruktor: Liczba kroków do wykonania musi być większa od 0.");
				allSteps = steps;
				this.scopeName_ = scopeName;
				this.currentOperation = null;

				if (progressStack == null)
					progressStack = new Stack<OperationProgressScope>();
				if (progressStack.Count > 0)
					this.parentScope = progressStack.Peek();
				progressStack.Push(this);
			}
		}
		#endregion

		#region Public interface
		public string ScopeName {
			get { return scopeName_; }
		}
		public string CurrentOperation {
			get { return currentOperation; }
		}
		public static OperationProgressScope CurrentScope {
			get {
				if (progressStack == null || progressStack.Count == 0)
					return null;
				return progressStack.Peek();
			}
		}

		public double CurrentSteps {
			get { return currentSteps; }
		}
		public double AllSteps {
			get { return allSteps; }
		}
		/// <summary>
		/// Bieżący postęp w procentach
		/// </summary>
		public double Progress {
			get {
				double progress = 0;
				if (allSteps > 0)
					progress = 100.0 * currentSteps / this.allSteps;
				return progress;
			}
		}

		/// <summary>
		/// Szerokość na path postępu zarezerwowana dla zagnieżdżonych operacji
		/// </summary>
		public double NestedSteps {
			get { return nestedSteps; }
		}
		/// <summary>
		/// Czas trwania bieżącej operacji
		/// </summary>
		public TimeSpan OperationDuration {
			get {
				return operationDuration;
			}
		}
		/// <summary>
		/// Czas trwania operacji w bieżącym osłonięciu
		/// </summary>
		public TimeSpan ScopeDuration {
			get {
				return DateTime.Now - scopeTimeBegin;
			}
		}
		public string ScopeDurationString {
			get {
				// The hh specifier shows only the hours part, so a duration of 1 day 2 hours
				// prints as 02:00:00.
				return ScopeDuration.ToString(@"hh\:mm\:ss");
			}
		}
		private void StartTimer() {
			this.operationBeginTime = DateTime.Now;
			operationDuration = TimeSpan.Zero;
		}
		private void StopTimer() {
			this.operationDuration = DateTime.Now - operationBeginTime;
		}


		public override string ToString() {
			return EVRIVIKUtility.FormatString("{0}, Progress:{1}%, CurrentSteps:{2}, AllSteps={3}", CurrentOperation, Progress.ToString("F1"), CurrentSteps.ToString("F1"), AllSteps);
		}
		#endregion

		#region Nested scope interface
		/// <summary>
		/// CurrentSteps określa poziom postępu w pracy po udostępnieniu zagnieżdżonej operacji
		/// BeginNettedScope i EndNettedScope pozwalają określić jak dużo procentów jest reserwowane dla tej operacji
		/// Bez tego zagnieżdżona operacja nie wie na jakim poziomie progressbara pracuje.
		/// </summary>
		public void BeginNested(double steps) {
			this.beforeNestedSteps = this.CurrentSteps;
			// Reserves the range from the current steps up to the given value for a nested scope.
			// For example, at 20 steps BeginNested(60) gives beforeNestedSteps 20 and nestedSteps
			// 40. A target below the current steps reserves nothing.
			nestedSteps = (steps < this.CurrentSteps) ? 0 : steps - beforeNestedSteps;
		}
		/// <summary>
		/// Pozwala zamknąć i zwolnić level poziom zagnieżdżonej operacji
		/// </summary>
		public void EndNested() {
			EndNested(null);
		}
		protected void EndNested(IResult result) {
			// Moves progress to the end of the reserved range (60 in the example above) whatever
			// the nested scope reached, then releases the reservation.
			Step(this.beforeNestedSteps + this.NestedSteps, CurrentOperation, result, OperationDuration, ScopeName, false);
			nestedSteps = 0;
		}
		#endregion

		#region Stepper function
		///<summary>
		/// Podaje ile kroków potrzeba do wykonania aktualnej operacji
		/// steps - podaje jakiej wartości progrss granica obszaru zajmowanego przez nestowany scoope
		/// operation - podaje komunikat związany z postępem prac
		///</summary>
		public void Begin(double steps, string operation, params object[] operationArgs) {
			StartTimer();
			if (operation!=null) {
				if (operationArgs.Length!=0)
					currentOperation = EVRIVIKUtility.FormatString(operation, operationArgs);
				else
					currentOperation = operation;
			} else
				currentOperation = null;

			// Zero steps announces the operation without moving progress. The nested range is
			// reserved only afterwards, so it starts from the steps reached before this call.
			Step(0, CurrentOperation, null, OperationDuration, ScopeName, false);
			BeginNested(steps);
		}

		public void End(IResult result) {
			StopTimer();
			// With no current operation the caller's result is passed on unchanged. Otherwise a
			// new result named after the operation is reported, and the caller's result is checked
			// into it only on an error or EVRIVIKWarning warnings.
			if (CurrentOperation!=null) {
				CResult newresult = CResult.New(currentOperation);
				if (result !=null) {
					if (result.Error || result.HasWarnings(true, typeof(EVRIVIKWarning))) {
						newresult.Check(new CResult(result));
					}
				}
				result = newresult;
				newresult.ResultData.Clear();
			}
			EndNested(result);
			currentOperation = null;
		}


		///<summary>
		/// Funkcja używana tylko do raportowania postępu prac, bez ustawiania scope'ów itp.
		///</summary>
		public void Begin(string operation, params object[] operationArgs) {
			StartTimer();
			if (operation != null) {
				if (operationArgs.Length != 0)
					currentOperation = EVRIVIKUtility.FormatString(operation, operationArgs);
				else
					currentOperation = operation;
			} else
				currentOperation = null;

			Step(CurrentSteps, CurrentOperation, null, OperationDuration, ScopeName, false);
		}

		/// <summary>
		/// Zmienia ostatnią zarejestrowaną operację w loogu.
		/// </summary>
		/// <param name="operation">Wartość opcjonalna. Jeśli jest podana, to operacja zostaje zmieniona na inną.</param>
		public void BeginWithChangeLast(string operation) {
			StartTimer();
			if (operation != null) {
				currentOperation = operation;
			} else
				currentOperation = null;

			Step(CurrentSteps, CurrentOperation, null, OperationDuration, ScopeName, true);
		}

		public void End(double steps, IResult result) {
			StopTimer();
			if (currentOperation != null) {
				CResult newresult = CResult.New(currentOperation);
				if (result != null) {
					if (result.Error || result.HasWarnings(true, typeof(EVRIVIKWarning))) {
						newresult.Check(new CResult(result));
					}
				}
				result = newresult;
				newresult.ResultData.Clear();
			}
			Step(steps, CurrentOperation, result, OperationDuration, ScopeName, false);
			currentOperation = null;
		}

		public void EndWithChangeLast(double steps, IResult result) {
			StopTimer();
			if (currentOperation != null) {
				CResult newresult = CResult.New(currentOperation);
				if (result != null) {
					if (result.Error || result.HasWarnings(true, typeof(EVRIVIKWarning))) {
						newresult.Check(new CResult(result));
					}
				}
				result = newresult;
				newresult.ResultData.Clear();
			}
			Step(steps, CurrentOperation, result, OperationDuration, ScopeName, true);
			currentOperation = null;
		}

		///<summary>
		///  Dodaje efekt wykonywania jednej operacji do logu bez zmieniania bieżącego postępu pracy
		///</summary>
		public void AddResult(string operation, IResult result) {
			this.AddResult(currentSteps, operation, result);
		}

		///<summary>
		///  Dodaje efekt wykonywania jednej operacji do logu bez zmieniania bieżącego postępu pracy
		///  Modyfikuje ostatnią wartość.
		///</summary>
		public void AddResultWithChangeLast(double steps, string operation, IResult result) {
			this.AddResult(steps, operation, result, true);
		}

		///<summary>
		///  Dodaje efekt wykonywania jednej operacji do logu ze zmianą postępu prac
		///</summary>
		public void AddResult(double steps, string operation, IResult result) {
			AddResult(steps, operation, result, false);
		}

		///<summary>
		///  Dodaje efekt wykonywania jednej operacji do logu ze zmianą postępu prac
		///</summary>
		public void AddResult(double steps, string operation, IResult result, bool changeLastNowe) {
			if (operation != null) {
				CResult newresult = CResult.New(operation);
				// Unlike End, only errors are merged here, not warnings.
				if (result != null && result.Error) {
					newresult.Check(new CResult(result));
				}
				result = newresult;
				newresult.ResultData.Clear();
			}
			Step(steps, operation, result, TimeSpan.Zero, ScopeName, changeLastNowe);
		}

		///<summary>
		/// Dodaje informację o aktualnej pracy do logu.
		///</summary>
		public void AddInfo(string operation) {
			this.AddResult(operation, CResult.New(string.Empty));
		}

		/// <summary>
		/// Pozwala wykonywać prace nestowane (bez wywoływania BeginNestedScope i EndNestedScope)
		/// </summary>
		protected void StepNested(double steps, string operation, IResult result, TimeSpan duration, string scopeName) {
			StepNested(steps, operation, result, duration, scopeName, false);
		}

		private void StepNested(double steps, string operation, IResult result, TimeSpan duration, string scopeName, bool changeLastNode) {
			double stepsWithNested = 0;
			// The child reports in units of this scope's reserved width, which are shifted onto
			// the range and clamped to its end. With no reservation or zero steps the value stays
			// 0, so the message is forwarded without moving progress.
			if (steps > 0 && nestedSteps > 0) {
				//nested step nie może zwrócić wartości większej niż przekroczy wartość bieżącego nestowania 
				if (steps > nestedSteps)
					stepsWithNested = beforeNestedSteps + nestedSteps;
				else
					stepsWithNested = beforeNestedSteps + steps;
			}

			Step(stepsWithNested, operation, result, duration, scopeName, changeLastNode);
		}

		private void Step(double steps, string operation, IResult result, TimeSpan duration, string scopeName, bool changeLastNode) {
			// Non-positive steps mean report without moving. A value that goes backwards or beyond
			// AllSteps is traced, and the whole report, message included, is dropped.
			if (steps > 0) {
				if (steps < currentSteps || steps > AllSteps) {
					FTrace.TraceError("OperationProgressScope: Zaraportowana liczba kroków '{0}' jest poza zakresem!", "OperationProgressScope.Step", steps);
					return;
				} else
					currentSteps = steps;
			}

			if (this.parentScope != null) {
				// Converts this scope's percentage into the parent's reserved width: 50% of a
				// 40-step reservation is 20 steps.
				double progStep = this.Progress * parentScope.NestedSteps / 100.0;
				parentScope.StepNested(progStep, operation, result, duration, scopeName, changeLastNode);
			} else {
				// Only the root scope raises the event. Progress is rounded to the nearest whole
				// percent, so 49.6 becomes 50.
				OnProgressChanged(new ProgressChangedEventArgs((int)(this.Progress + 0.5), operation, result, duration, scopeName, changeLastNode));
			}
		}

		#endregion

		#region Events & invocation
		/// <summary>
		/// Subscribers are kept per session under a fixed key, and the list is created on first
		/// access, so every read of this property goes through the current session.
		/// </summary>
		protected static List<EventHandler<ProgressChangedEventArgs>> m_ProgressChangedHandlers { get {
				List<EventHandler<ProgressChangedEventArgs>> handlers =
					FCommonServer.CurrentSession.GetData<List<EventHandler<ProgressChangedEventArgs>>>("{DC81D70F-E186-4d3f-A3F2-923F64A51CB9}");
				if (handlers == null) {
					handlers = new List<EventHandler<ProgressChangedEventArgs>>();
					FCommonServer.CurrentSession["{DC81D70F-E186-4d3f-A3F2-923F64A51CB9}"] = handlers;
				}
				return handlers;
			}
		}

		/// <summary>
		/// Jeżeli handlery są wywoływane zbyt często wpływają negatywnie na wydajność procesu.
		/// Poniżej ma być to skontrolowane wzrastającym opóźnieniem
		/// </summary>
		public static event EventHandler<ProgressChangedEventArgs> ProgressChanged {
			add {
				if (value != null) {
					lock (m_ProgressChangedHandlers) {
						// Duplicate subscriptions are ignored, and removing a handler that was
						// never added does nothing.
						if (!m_ProgressChangedHandlers.Contains(value))
							m_ProgressChangedHandlers.Add(value);
					}
				}
			}

			remove {
				if (value != null) {
					lock (m_ProgressChangedHandlers) {
						if (m_ProgressChangedHandlers.Contains(value))
							m_ProgressChangedHandlers.Remove(value);
					}
				}
			}
		}

		/// <summary>
		/// Określa minimalne opóźnienie dla wywołania eventów
		/// </summary>
		public static int MinDelay {
			get {
				return 10;
			}
		}

		protected virtual void OnProgressChanged(ProgressChangedEventArgs e) {
			// lastChange is kept per instance. If this scope raised an event less than MinDelay ms
			// ago, the reporting thread sleeps MinDelay ms before raising another.
			if (new TimeSpan(DateTime.Now.Ticks - lastChange.Ticks).TotalMilliseconds < MinDelay)
				Thread.Sleep(MinDelay);

			lastChange = DateTime.Now;

			HandlersInvoker.BeginInvoke(m_ProgressChangedHandlers, this, e);
			// Only reports with operation text reach the trace log, at error level when the result
			// has an error.
			if (!string.IsNullOrEmpty(e.Operation)) {
				string ms = EVRIVIKUtility.FormatString("Postęp: {0}%, {1}", e.Progress, e.Operation);
				if (e.Duration != TimeSpan.Zero)
					ms += EVRIVIKUtility.FormatString(", czas: {0} sek.", e.Duration.TotalSeconds);
				if (e.Result != null && e.Result.Error)
					FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "OperationProgressScope.OnProgressChanged", ms);
				else
					FTrace.TraceEvent(EVRIVIKTraceEventType.ImportantInformation, "OperationProgressScope.OnProgressChanged", ms);
			}

		}
		#endregion

		#region Dispose pattern
		~OperationProgressScope() {
			Dispose(false);
		}
		public virtual void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		bool disposed = false;
		private void Dispose(bool disposing) {
			if (!disposed) {
				try {
					lock (typeof(OperationProgressScope)) {
						// Pops whatever is on top of this thread's stack, which is this scope only
						// when disposal follows creation order.
						if (progressStack != null && progressStack.Count > 0)
							progressStack.Pop();
					}

					// On explicit disposal an unfinished scope completes itself. An open nested
					// range is closed at its end, otherwise progress jumps to AllSteps, and then
					// the parent's reserved range is closed too.
					if (disposing && this.currentSteps < this.allSteps) {
						if (this.NestedSteps > 0)
							this.EndNested();
						else
							Step(AllSteps, null, null, OperationDuration, ScopeName, false);
						if (parentScope != null)
							parentScope.EndNested();
					}
				} finally {
					// Set in finally so that a second Dispose never pops the stack again, even if
					// reporting threw.
					disposed = true;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Wartość progress jest wyrażona w procentach
	/// </summary>
	public class ProgressChangedEventArgs : EventArgs {
		int progress;
		IResult result;
		string operation;
		TimeSpan duration;
		string scopeName;
		bool changeLastNode;

		public ProgressChangedEventArgs(int progress, string operation, IResult result, TimeSpan duration)
			: this(progress, operation, result, duration, string.Empty, false) {
		}

		public ProgressChangedEventArgs(int progress, string operation, IResult result, TimeSpan duration, string scopeName, bool changeLastNode) {
			this.progress = progress;
			this.result = result;
			this.operation = operation;
			this.duration = duration;
			this.scopeName = scopeName;
			this.changeLastNode = changeLastNode;
		}

		/// <summary>
		/// Nazwa operacji, do której zgłaszany jest progress.
		/// </summary>
		public string ScopeName {
			get {
				if (string.IsNullOrEmpty(scopeName))
					return string.Empty;
				else return scopeName;
			}
		}

		public int Progress {
			get { return progress; }
		}

		public string Operation {
			get { return operation; }
		}

		public IResult Result {
			get { return result; }
		}
		public TimeSpan Duration {
			get { return duration; }
		}

		public bool ChangeLastNode {
			get { return changeLastNode; }
		}
	}

}
