/*
 * Shows a KSeF status as a label, an icon and a tooltip, chosen by matching the status text
 * against a static lookup table. The first instance to be constructed fills the table from
 * application resources, and later instances find it already set and reuse it. When the registered
 * KsefStatus dependency property changes, the static callback looks up the new text and either
 * hides both parts or fills them from the matching entry.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvomex.PL.Common.eArchive.Module.Controls
{
	public partial class KsefStatusPresenter : UserControl
	{
		public KsefStatusPresenter()
		{
			InitializeComponent();
			// Icons is static and shared by all instances, so only the first constructor fills it;
			// each resource key must exist by then, because FindResource throws when a key is
			// missing.
			if (Icons != null)
			{
				return;
			}
			// Several statuses share one resource: both the deletion and the send-to-KSeF error
			// use KsefError, and export and import both use KsefExport.
			Icons = new Dictionary<string, object>
			{
				{
					"Oczekuje na wysyłkę do Lorvomex KSeF",
					new KsefStatusItem("Oczekuje na wysyłkę do Lorvomex KSeF", Application.Current.FindResource("KsefWaiting"))
				},
				{
					"Błąd wysyłki do Lorvomex KSeF",
					new KsefStatusItem("Błąd wysyłki do Lorvomex KSeF", Application.Current.FindResource("KsefSenderror"))
				},
				{
					"W kolejce do wysyłki z Lorvomex KSeF do KSeF",
					new KsefStatusItem("W kolejce do wysyłki z Lorvomex KSeF do KSeF", Application.Current.FindResource("KsefNotsend"))
				},
				{
					"Przesłano do Lorvomex KSeF",
					new KsefStatusItem("Przesłano do Lorvomex KSeF", Application.Current.FindResource("KsefSendLorvomex"))
				},
				{
					"Usuwanie z Lorvomex KSeF",
					new KsefStatusItem("Usuwanie z Lorvomex KSeF", Application.Current.FindResource("KsefError"))
				},
				{
					"Błąd wysyłki z Lorvomex KSeF do KSeF",
					new KsefStatusItem("Błąd wysyłki z Lorvomex KSeF do KSeF", Application.Current.FindResource("KsefError"))
				},
				{
					"Wysłano do KSeF - trwa walidacja",
					new KsefStatusItem("Wysłano do KSeF - trwa walidacja", Application.Current.FindResource("KsefPending"))
				},
				{
					"KSeF - faktura zatwierdzona",
					new KsefStatusItem("KSeF - faktura zatwierdzona", Application.Current.FindResource("KsefApproved"))
				},
				{
					"KSeF - faktura odrzucona",
					new KsefStatusItem("KSeF - faktura odrzucona", Application.Current.FindResource("KsefRejected"))
				},
				{
					"Wyeksportowano do pliku KSeF",
					new KsefStatusItem("Wyeksportowano do pliku KSeF", Application.Current.FindResource("KsefExport"))
				},
				{
					"Zaimportowano z pliku KSeF",
					new KsefStatusItem("Zaimportowano z pliku KSeF", Application.Current.FindResource("KsefExport"))
				}
			};
		}

		public static readonly DependencyProperty KsefStatusValueProperty = DependencyProperty.Register("KsefStatus", typeof(string), typeof(KsefStatusPresenter), new FrameworkPropertyMetadata(null, KsefStatusChanged));

		private static void KsefStatusChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			KsefStatusPresenter ksefStatusPresenter = source as KsefStatusPresenter;
			string text = e.NewValue?.ToString();
			// Blank text, the text "0" and any status not in Icons all hide both parts; Hidden
			// keeps their layout space, unlike Collapsed.
			if (string.IsNullOrWhiteSpace(text) || text == 0.ToString() || !Icons.ContainsKey(text))
			{
				ksefStatusPresenter.label.Visibility = Visibility.Hidden;
				ksefStatusPresenter.image.Visibility = Visibility.Hidden;
				return;
			}
			ksefStatusPresenter.label.Visibility = Visibility.Visible;
			ksefStatusPresenter.image.Visibility = Visibility.Visible;
			KsefStatusItem ksefStatusItem = Icons[text] as KsefStatusItem;
			ksefStatusPresenter.label.Content = ksefStatusItem.description;
			// The as-cast yields null rather than throwing, so a resource that is not an
			// ImageSource leaves the image empty while the label still shows.
			ksefStatusPresenter.image.Source = ksefStatusItem.image as ImageSource;
			ksefStatusPresenter.ToolTip = ksefStatusItem.description;
		}

		public string KsefStatus { get; set; }

		/// <summary>
		/// Values are stored as object, so readers cast them back to KsefStatusItem.
		/// </summary>
		public static Dictionary<string, object> Icons;

		/// <summary>
		/// Pairs the displayed description with the resource object found for it.
		/// </summary>
		internal class KsefStatusItem
		{
			public KsefStatusItem(string description, object drawingImage)
			{
				image = drawingImage;
				this.description = description;
			}

			public string description;

			public object image;
		}
	}
}
