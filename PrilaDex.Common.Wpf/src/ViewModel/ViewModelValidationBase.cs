using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using PrilaDex.Common.Interfaces.Validation;
using System.Collections.Specialized;
using PrilaDex.Common.Wpf.Validation.Attributes;
using PrilaDex.Common.Wpf.Validation.ErrorInformation;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Wpf.ViewModel
{
	public abstract class ViewModelValidationBase : DirtyCheckViewModel, INotifyDataErrorInfo
	{
		private Dictionary<string, PropertyInfo> validatableProperties;

		private IErrorInfoAppender errorInfoAppender;

		private string generalValidationMessage;

		private ErrorCache errorCache = new ErrorCache();

		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		public virtual bool HasErrors
		{
			get { return errorCache.HasErrors; }
		}

		public ErrorSeverity GeneralSeverity
		{
			get
			{
				return ErrorSeverity.Error;
			}
		}

		public string GeneralValidationMessage
		{
			get
			{
				return generalValidationMessage;
			}
			set
			{
				if (generalValidationMessage != value)
				{
					generalValidationMessage = value;
				}
			}
		}

		protected bool PropertyChangedErrorsAllowed
		{
			// Derived classes can switch live checking on and off but cannot read the flag.
			private get;
			set;
		}

		protected virtual void OnValidate(IErrorInfoAppender errorInfoAppender)
		{
		}

		public ViewModelValidationBase()
		{
			errorInfoAppender = new ErrorInfoAppender(errorCache);

			FetchAttributeValidatableProperties();

			PropertyChanged += ViewModelValidationBase_PropertyChanged;
			// aktualizacja informacji o bledach docelowo

			{
				var collectionProperties = validatableProperties.Values.Where(property => property.PropertyType.GetInterfaces().Contains(typeof(INotifyCollectionChanged)));
				foreach (var propertyInfo in collectionProperties)
				{
					// Derived-class fields may not be set yet while this base constructor runs, so
					// a null collection is skipped. It is subscribed later, when its property
					// change is raised.
					var nc = propertyInfo.GetValue(this) as INotifyCollectionChanged;
					if (nc != null)
					{
						nc.CollectionChanged +=
							new NotifyCollectionChangedEventHandler(ObservableCollection_CollectionChanged);
					}
				}
			}
		}

		private void ObservableCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Matching is by reference against current property values. A collection no longer
			// assigned to any property finds no match and triggers nothing.
			var collectionProperty = validatableProperties.Values.FirstOrDefault(propertyInfo => propertyInfo.GetValue(this) == sender);
			if (collectionProperty != null)
			{
				// Same gate as for a property edit, applied to the property that holds the changed
				// collection.
				if (PropertyChangedErrorsAllowed || errorCache.GetPropertyErrorsSeverity(collectionProperty.Name) >= ErrorSeverity.Error)
				{
					// przelicza informacje o bledach walidacyjnych dla podanej wlasciowsci
					// uzywajac w/w polityki walidacyjnej 
					// jezeli jakies komunikaty przechowka to wysyla do nich informacje o w/w bledach 
					RecalculatePropertyErrors(collectionProperty.Name);
				}
			}
		}

		private void ViewModelValidationBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Collections assigned after construction are subscribed here, when their property's
			// change is raised.
			if (e.PropertyName != null && validatableProperties.ContainsKey(e.PropertyName) && validatableProperties[e.PropertyName].PropertyType.GetInterfaces().Contains(typeof(INotifyCollectionChanged)))
			{
				var changedCollection = validatableProperties[e.PropertyName].GetValue(sender) as INotifyCollectionChanged;
				if (changedCollection != null)
				{
					changedCollection.CollectionChanged +=
						new NotifyCollectionChangedEventHandler(ObservableCollection_CollectionChanged);
				}
			}

			// Errors are recalculated on edit only once PropertyChangedErrorsAllowed is set, or
			// when the property already holds an Error-level entry. That way a shown error can
			// clear, while a property with only warnings is left as it is. A change raised with no
			// property name recalculates nothing.
			if (e.PropertyName != null && (PropertyChangedErrorsAllowed || errorCache.GetPropertyErrorsSeverity(e.PropertyName) >= ErrorSeverity.Error))
			{
				// przelicza informacje o bledach walidacyjnych dla podanej wlasciowsci
				// uzywajac w/w polityki walidacyjnej 
				// jezeli jakies komunikaty przechowka to wysyla do nich informacje o w/w bledach 
				RecalculatePropertyErrors(e.PropertyName);
			}
		}

		private void RecalculatePropertyErrors(string propertyName)
		{
			errorCache.GetPropertyErrorsSeverity(propertyName);

			errorCache.ClearPropertyErrors(propertyName);

			errorCache.ResetChanged();
			// run validation of objects attributed (initial + data sources)  
			ValidateProperty(propertyName);

			// zmienila sie ilosc bledow
			// zmienil sie widucznosc sekcji
			// tak czy inaczej trzeba wywolac Notify 

			errorCache.GetPropertyErrorsSeverity(propertyName);

			NotifyErrorsChanged(propertyName);

			errorCache.ResetChanged();
		}

		/// <summary>
		/// Metoda uruchamiana z poleceniem uruchomienia walidacji wszystkich
		/// wlasciwosci viewmodela zawierajacych zadeklarowane reguly walidacji
		/// </summary>
		protected void ValidateAll()
		{
			var previouslyInvalidPropertyNames = errorCache.GetAllInvalidPropertyNames().ToList();
			errorCache.ClearPropertyErrors(null);
			
			foreach (var propertyName in validatableProperties.Keys)
			{
				ValidateProperty(propertyName);
			}

			// policy proba
			OnValidate(errorInfoAppender);

			// ErrorsChanged is raised for properties that were invalid before the full run or that
			// the cache reports as invalid after it.
			foreach (string propertyName in previouslyInvalidPropertyNames.Union(errorCache.GetAllInvalidPropertyNames()))
			{
				NotifyErrorsChanged(propertyName);
			}

			errorCache.ResetChanged();
		}

		/// <param name="validationResult"></param>
		protected void PutValidationErrorsToResult(ValidationResult validationResult)
		{
			validationResult.Errors.AddRange(errorCache.GetAllValidationMessages(ErrorSeverity.Error));
			validationResult.Warnings.AddRange(errorCache.GetAllValidationMessages(ErrorSeverity.Warning));
		}




		/// <summary>
		/// Metoda pozwala walidować dowolną wlasciwosc na viewmodelu.
		/// </summary>
		protected void ValidateProperty(string propertyName)
		{
			// Policies run before attribute rules, and both write into the same cache.
			CollectPolicyValidationErrors(propertyName);
			CollectAttributeValidationErrors(propertyName);
		}

		/// <summary>
		/// Metoda pozwala na dodanie własnego komunikatu o błędzie.
		/// </summary>
		protected void UpdatePropertyError(string propertyName, string message)
		{
			errorInfoAppender.UpdatePropertyError(propertyName, message);

			// The event is raised before ResetChanged, in the same order as in
			// RecalculatePropertyErrors.
			NotifyErrorsChanged(propertyName);
			errorCache.ResetChanged();
		}

		protected void UpdatePropertyWarning(string propertyName, string message)
		{
			errorInfoAppender.UpdatePropertyWarning(propertyName, message);

			NotifyErrorsChanged(propertyName);
			errorCache.ResetChanged();
		}

		private void CollectAttributeValidationErrors(string propertyName)
		{
			if (validatableProperties.ContainsKey(propertyName))
			{
				var propertyInfo = validatableProperties[propertyName];

				IEnumerable<ValidationAttribute> validationAttributes = GetPropertyValitationAttributes(propertyInfo);
				foreach (var attribute in validationAttributes)
				{
					CollectAttributeValidationError(attribute, propertyInfo);
				}
			}
		}

		private IEnumerable<ValidationAttribute> GetPropertyValitationAttributes(PropertyInfo propertyInfo)
		{
			// inherit is true, so rule attributes declared on an overridden base property also
			// apply.
			var attributes = propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>().ToList();
			foreach (var reflectionAttribute in attributes.OfType<IValidationByReflectionAttribute>())
			{
				reflectionAttribute.PropertyToCheck = propertyInfo;
				reflectionAttribute.ViewModel = this;
			}
			return attributes;
		}

		private void CollectAttributeValidationError(ValidationAttribute attribute, PropertyInfo propertyInfo)
		{
			object propertyToCheck = propertyInfo.GetValue(this, null);
			if (!attribute.IsValid(propertyToCheck))
			{
				var validationMessage = new ValidationErrorInfo()
				{
					Message = attribute.ErrorMessage,
					PropertyName = propertyInfo.Name,
					Severity = attribute.Severity
				};

				errorCache.AddOrUpdateError(validationMessage);
			}
		}


		/// <param name="propertyName"></param>
		private void CollectPolicyValidationErrors(string propertyName)
		{
			// Every policy is asked about every property it is given. A null or empty result adds
			// nothing.
			foreach (var validationMethod in Policies)
			{
				List<ValidationErrorInfo> policyValidationErrors = validationMethod.Invoke(this, propertyName);
				if (policyValidationErrors != null && policyValidationErrors.Count > 0)
				{
					errorCache.AddOrUpdateErrors(policyValidationErrors);
				}
			}
		}


		public IEnumerable GetErrors(string propertyName)
		{
			return GetErrorsToDisplay(propertyName);
		}

		/// <summary>
		/// Override to filter or reshape what the screen shows; GetErrors always goes through here.
		/// </summary>
		protected virtual IEnumerable GetErrorsToDisplay(string propertyName)
		{
			return GetValidationErrors(propertyName);
		}

		protected List<ValidationErrorInfo> GetValidationErrors(string propertyName)
		{
			return errorCache.GetPropertyErrors(propertyName);
		}

		protected void NotifyErrorsChanged(string propertyName)
		{
			if (ErrorsChanged != null)
			{
				ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
			}
		}

		private void FetchAttributeValidatableProperties()
		{
			// ToDictionary throws on a repeated name, so each public property name must occur once
			// in the type.
			validatableProperties = GetType().GetProperties().ToDictionary(property => property.Name);
		}

		protected override void UnregisterEventHandlers()
		{
			base.UnregisterEventHandlers();

			PropertyChanged -= ViewModelValidationBase_PropertyChanged;
			// aktualizacja informacji o bledach docelowo

			var collectionProperties = validatableProperties.Values.Where(property => property.PropertyType.GetInterfaces().Contains(typeof(INotifyCollectionChanged)));
			foreach (var propertyInfo in collectionProperties)
			{
				var nc = propertyInfo.GetValue(this) as INotifyCollectionChanged;
				if (nc != null)
				{
					nc.CollectionChanged -=
						new NotifyCollectionChangedEventHandler(ObservableCollection_CollectionChanged);
				}
			}

			// Cleared only after unsubscribing, because the unsubscribe loop reads the same
			// dictionary.
			validatableProperties.Clear();
		}
	}
}
