using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace PrilaDex.Common.Wpf
{
	/// <summary>
	/// Klasa udostępniająca widoczność powiązaną z jako nowe właściowści <see cref="MyVisibility"/> 
	/// 	i <see cref="SetupVisibilityBinding(FrameworkElement)"/>
	/// </summary>
	public class VisibilityBinder : INotifyPropertyChanged
	{
		private Func<bool> isVisible;
		/// <summary>
		/// Konsruktor, wykorzystuj tą metodę aby inicjalizować stan widoczności i sposób jej kontroli
		/// </summary>
		public VisibilityBinder(Func<bool> isVisible, INotifyPropertyChanged synchronizationObject)
		{
			// Neither argument may be null: isVisible is called on every read of MyVisibility, and
			// synchronizationObject is dereferenced right here.
			this.isVisible = isVisible;
			synchronizationObject.PropertyChanged += new
				PropertyChangedEventHandler(AppStateManager_PropertyChanged);
		}

		private void AppStateManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any change on the synchronization object, whatever property it names, is re-raised
			// as a MyVisibility change, so bound elements re-read isVisible.
			this.OnPropertyChanged("MyVisibility");
		}

		/// <summary>
		/// Głównym celem tej metody jest ustawienie właściwości <see cref="VisibilityBinder.MyVisibility"/>
		/// 	jak wartość właściwości <see cref="UIElement.Visibility"/> na zarządzanym elemenecie interfejsu
		/// </summary>
		public void SetupVisibilityBinding(FrameworkElement fe)
		{
			var sb = new Binding();
			sb.Source = this;
			sb.Path = new PropertyPath("MyVisibility");
			sb.Mode = BindingMode.OneWay;
			sb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
			fe.SetBinding(UIElement.VisibilityProperty, sb);
		}

		/// <summary>
		/// Właściwość zależna od wartości <see cref="VisibilityBinder.isVisible"/>
		/// </summary>
		public Visibility MyVisibility
		{
			get
			{
				// False gives Collapsed rather than Hidden, so the element also gives up its
				// layout space.
				if (!this.isVisible()) return Visibility.Collapsed;

				return Visibility.Visible;
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string propertyName)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
