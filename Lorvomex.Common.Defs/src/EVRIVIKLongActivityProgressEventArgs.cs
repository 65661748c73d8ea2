using System;
using System.Threading;
namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Informacje o postępie wykonania długiej akcji.
	/// </summary>
	public class EVRIVIKLongActivityProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Określa możliwe działania.
		/// </summary>
		[Flags]
		public enum ActivityType
		{
			/// <summary>
			/// Zakomunikowano zmianę postępu akcji.
			/// </summary>
			ProgressChanged = 0x0001,
			/// <summary>
			/// Zakomunikowano zmianę opisu.
			/// </summary>
			MessageChanged = 0x0002
		}

		/// <summary>
		/// Length and position are stored as given, with no range check. The description-only
		/// constructor stores -1 for both.
		/// </summary>
		private int length;
		private int position;
		private String description;
		/// <summary>
		/// When not passed explicitly, finished is true exactly when position equals length, so 10
		/// of 10 reports finished.
		/// </summary>
		private bool finished;
		private Thread threadStarted;
		private IResult data;
		/// <summary>
		/// The full constructor sets both flags. Shorter constructors chain to it and narrow this
		/// to one flag afterwards, because the chained body runs first.
		/// </summary>
		private ActivityType activityType;

		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="length">Całkowita liczba pozycji.</param>
		public EVRIVIKLongActivityProgressEventArgs(int length)
			: this(length, 0)
		{
			// Overwrites the combined flags left by the chained constructor, so only a progress
			// change is reported.
			activityType = ActivityType.ProgressChanged;
		}

		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="length">Całkowita liczba pozycji.</param>
		/// <param name="position">Bieżąca pozycja.</param>
		public EVRIVIKLongActivityProgressEventArgs(int length, int position)
			: this(length, position, "")
		{
			activityType = ActivityType.ProgressChanged;
		}


		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="description">Opis tekstowy bierzącej akcji.</param>
		public EVRIVIKLongActivityProgressEventArgs(String description)
			: this(-1, -1, description)
		{
			// Only the description carries meaning here, so the flag is narrowed to
			// MessageChanged.
			activityType = ActivityType.MessageChanged;
		}


		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="length">Całkowita liczba pozycji.</param>
		/// <param name="position">Bieżąca pozycja.</param>
		/// <param name="description">Opis tekstowy bierzącej akcji.</param>
		public EVRIVIKLongActivityProgressEventArgs(int length, int position, String description)
			: this(length, position, description, position == length)
		{
		}

		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="length">Całkowita liczba pozycji.</param>
		/// <param name="position">Bieżąca pozycja.</param>
		/// <param name="description">Opis tekstowy bierzącej akcji.</param>
		/// <param name="finished">Określa, czy akcja została zakończona.</param>
		public EVRIVIKLongActivityProgressEventArgs(int length, int position, String description, bool finished)
			: this(length, position, description, finished, null)
		{
		}

		/// <summary>
		/// Informuje o postępie. Powiadomienie jest konieczne nawet, jeżeli pozycja nie ulegnie zmianie.
		/// </summary>
		/// <param name="length">Całkowita liczba pozycji.</param>
		/// <param name="position">Bieżąca pozycja.</param>
		/// <param name="description">Opis tekstowy bierzącej akcji.</param>
		/// <param name="finished">Określa, czy akcja została zakończona.</param>
		/// <param name="data">Zwrócony wynik.</param>
		public EVRIVIKLongActivityProgressEventArgs(int length, int position, String description, bool finished, IResult data)
			: base()
		{
			this.length = length;
			this.position = position;
			this.description = description;
			this.finished = finished;
			// Records the thread that creates the arguments, not the thread a handler later runs
			// on.
			this.threadStarted = Thread.CurrentThread;
			// Null unless the five-argument constructor is used.
			this.data = data;
			this.activityType = ActivityType.ProgressChanged | ActivityType.MessageChanged;
		}

		/// <summary>
		/// Pobiera długość procesu.
		/// </summary>
		public int Length
		{
			get { return this.length; }
		}

		/// <summary>
		/// Pobiera pozycję bierzącą procesu.
		/// </summary>
		public int Position
		{
			get { return this.position; }
		}

		/// <summary>
		/// Pobiera wartość procentową procesu.
		/// </summary>
		public decimal Percentage
		{
			get
			{
				// Position divided by length, times 100. For example, 25 of 200 gives 12.5.
				if (this.length == 0)
					return this.finished ? 100.0m : 0.0m;
				return (position / (decimal)this.length) * 100.0m;
			}
		}

		/// <summary>
		/// Pobiera opis procesu.
		/// </summary>
		public String Description
		{
			get { return this.description; }
		}

		/// <summary>
		/// Pobiera wartość określającą, czy wykonywanie zadania się skończyło.
		/// </summary>
		public bool Finished
		{
			get { return this.finished; }
		}

		/// <summary>
		/// Pobiera wykonywany wątek.
		/// </summary>
		public System.Threading.Thread RunningThread
		{
			get { return this.threadStarted; }
		}

		/// <summary>
		/// Pobiera zwrócone dane.
		/// </summary>
		public IResult Data
		{
			get { return this.data; }
		}

		/// <summary>
		/// Pobiera informację o zdarzeniu.
		/// </summary>
		public ActivityType Activity
		{
			get { return this.activityType; }
		}
	}
}
