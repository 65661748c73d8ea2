using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// The binder adds these to result objects; it does not throw them.
	/// </summary>
	[Serializable]
	public class EVRIVIKPropertyBinderException : EVRIVIKException
	{
		private string eventId = "PropertyBinder.Exception";

		private EVRIVIKPropertyBinderException()
		{
		}
		#region Serialization

		#region GetObjectData and ctor

		public EVRIVIKPropertyBinderException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{
		}


		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion
		#endregion

		public EVRIVIKPropertyBinderException(string msg, params object[] args) : base(msg, args)
		{
		}

		public override string EventId
		{
			get { return eventId; }
			set { eventId = value; }
		}
	}

	public static class EVRIVIKPropertyBinder
	{
		/// <summary>
		/// Sentinel meaning no previous value was read, kept distinct from a real null value. The
		/// private constructor leaves Value as the only instance.
		/// </summary>
		class ReadOnlyProperty
		{
			ReadOnlyProperty()
			{
			}
			public static readonly ReadOnlyProperty Value = new ReadOnlyProperty();
		}

		/// <summary>
		/// Tries to set a property value of an object by a name of the property
		/// </summary>
		/// <param name="propOwner">Object which property value to set</param>
		/// <param name="propName">Name of a property to set</param>
		/// <param name="value">Value to set. Method tries to convert automatically the value to suit the type of a property.</param>
		/// <returns>IResult with exceptions if failed, empty otherwise, caused by exceptions of: NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the property.</returns>
		public static IResult TrySetValue(object propOwner, string propName, object value)
		{
			object tmp;
			return TrySetValue(propOwner, propName, value, out tmp);
		}

		/// <summary>
		/// Tries to set a property value of an object by a name of the property
		/// </summary>
		/// <param name="propOwner">Object which property value to set</param>
		/// <param name="propName">Name of a property to set</param>
		/// <param name="newValue">Value to set. Method tries to convert automatically the value to suit the type of a property. Previous value is returned to param prevValue</param>
		/// <param name="prevValue">Previous value of the property</param>
		/// <returns>IResult with exceptions if failed, empty otherwise, caused by exceptions of: NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the property.</returns>
		static IResult TrySetValue(object propOwner, string propName, object newValue, out object prevValue)
		{
			var result = new CResult(FConfigResources.SetPropertyValue);
			// Stays the sentinel when the property is missing or unreadable, or when the lookup
			// throws.
			prevValue = ReadOnlyProperty.Value;

			try
			{
				// A null owner throws here, and the exception is reported through the result
				// rather than thrown.
				Type objType = propOwner.GetType();
				// Static and non-public properties match too. If more than one property has this
				// name, GetProperty throws AmbiguousMatchException, which ends up in the result.
				var propInfo = objType.GetProperty(propName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

				if (propInfo != null)
				{
					if (propInfo.CanRead)
					{
						// The old value is read before writing so that the multi-property overload
						// can roll back.
						prevValue = propInfo.GetValue(propOwner, null);
					}
					if (propInfo.CanWrite)
					{
						try
						{
							propInfo.SetValue(propOwner, newValue, null);
						}
						catch (ArgumentException)
						{
							// Fallback on a type mismatch: a constructor of the property type that
							// takes the value's type is used. Example: a string "1.2" for a
							// Version property becomes new Version("1.2").
							var ci = propInfo.PropertyType.GetConstructor(new[] { newValue.GetType() });
							if (ci != null)
							{
								propInfo.SetValue(
									propOwner,
									ci.Invoke(new[] { newValue }),
									null
									);
							}
							else
							{
								// With no converting constructor, the original ArgumentException
								// goes to the outer catch.
								throw;
							}
						}
					}
					else
					{
						result.Add(new EVRIVIKPropertyBinderException(FConfigResources.PropertyCantBeWritten, propName));
					}
				}
				else
				{
					result.Add(new EVRIVIKPropertyBinderException(FConfigResources.ObjectHasNoPropertyWithRequestedName, propName));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Tries to set many property values of an object by names of the properties
		/// </summary>
		/// <param name="propOwner">Object which property value to set</param>
		/// <param name="props">Values of properties to set: Key is a name of property and Value is a some value to set. Method tries to convert automatically the values to suit the types of the properties.</param>
		/// <returns>IResult with exceptions if failed, empty otherwise, caused by exceptions of: NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the properties.</returns>
		public static IResult TrySetValue(object propOwner, params KeyValuePair<string, object>[] props)
		{
			var result = new CResult(FConfigResources.SetPropertyValue);

			try
			{
				var error = false;
				// Keyed by property name. A name repeated in props makes Add throw, which is
				// caught and reported, and rollback is then skipped.
				var prevValues = new SortedDictionary<string, object>();
				object prevValue;
				foreach (var prop in props)
				{
					var r = TrySetValue(propOwner, prop.Key, prop.Value, out prevValue);
					result.Check(r);
					// Only properties whose old value was read take part in rollback.
					if (prevValue != ReadOnlyProperty.Value)
					{
						prevValues.Add(prop.Key, prevValue);
					}

					if (!r.Success)
						error = true;
				}

				// Every property is attempted before any rollback. After a failure, each readable
				// property is set back to its old value, whether its own set worked or not.
				if (error)
				{
					// we will try to restore the values
					foreach (var tuple in prevValues)
					{
						var r = TrySetValue(propOwner, tuple.Key, tuple.Value, out prevValue);
						if (!r.Success)
						{
							result.Add(new EVRIVIKPropertyBinderException(FConfigResources.CantUndoPropertyValue, tuple.Key));
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Tries to get property values of an object by a propName of the properties
		/// </summary>
		/// <typeparam name="TValuesCollection">Container of KeyValuePair</typeparam>
		/// <param name="propOwner">Object from which method extract properties</param>
		/// <param name="propNames">Values of properties to get: Key is a propName of property and Value is a some value to set. Method tries to convert automatically the values to suit the types of the properties.</param>
		/// <returns>IResult with exceptions if failed, empty otherwise. NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the properties.</returns>
		public static IResult TryGetValues<
			TValuesCollection>(object propOwner, out TValuesCollection values, params string[] propNames)
			where TValuesCollection : ICollection<KeyValuePair<string, object>>, new()
		{
			var result = CResult.New(FConfigResources.GetPropertyValue);
			values = default(TValuesCollection);

			try
			{
				// values stays default until here, so it is null for a reference-type collection
				// if construction throws.
				values = new TValuesCollection();
				foreach (var propName in propNames)
				{
					object value;
					var r = TryGetValue(propOwner, propName, out value);
					// Each failure is merged into the result while later names are still read.
					// Only successful reads are added to values.
					result.Check(r);
					if (r.Success)
						values.Add(new KeyValuePair<string, object>(propName, value));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Tries to get property values of an object by a attribute of the properties
		/// </summary>
		/// <typeparam name="TValuesCollection">Container of KeyValuePair</typeparam>
		/// <param name="propOwner">Object from which method extract properties</param>
		/// <typeparam name="TClassAttribute">Attribute class type</typeparam>
		/// <returns>IResult with exceptions if failed, empty otherwise.
		/// NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the properties.</returns>	
		public static IResult TryGetValues<TValuesCollection, TClassAttribute>(object propOwner, out TValuesCollection values)
			where TValuesCollection : ICollection<KeyValuePair<string, object>>, new()
			where TClassAttribute : Attribute, IDaltedorPropertyNamesAttribute
		{
			var result = CResult.New(FConfigResources.GetPropertyValue);
			values = new TValuesCollection();

			try
			{
				System.Type t = propOwner.GetType();
				// Passing true also collects attributes declared on base types.
				var propertyNamesAttributes = (TClassAttribute[])t.GetCustomAttributes(typeof(TClassAttribute), true);

				try
				{
					foreach (var propertyNamesAttribute in propertyNamesAttributes)
					{
						TValuesCollection currentTypesValues;
						result.Check(TryGetValues<TValuesCollection>(propOwner, out currentTypesValues, propertyNamesAttribute.PropertyNames));
						// Values from all attributes are merged. A name and value pair listed by
						// two attributes is added only once.
						if (result)
						{
							foreach (var kvp in currentTypesValues)
							{
								if (!values.Contains(kvp))
								{
									values.Add(kvp);
								}
							}
						}
					}
				}
				catch
				{
					// Any failure while merging leaves an empty collection rather than partial
					// values.
					values = new TValuesCollection();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Tries to get a property value of an object by a name of the property
		/// </summary>
		/// <param name="propOwner">Object which property value to get</param>
		/// <param name="propName">Name of a property to set. More properties' names delimited by '.' are supported.</param>
		/// <param name="value">Value of the property, "null" if any exception occured</param>
		/// <returns>CResult with exceptions if failed, empty otherwise. NullReferance, MissingProperty, PropertyCantBeWritten or thrown by setting of the property.</returns>
		public static IResult TryGetValue(object propOwner, string propName, out object value)
		{
			var result = new CResult(FConfigResources.GetPropertyValue);
			value = null;

			try
			{
				if (propOwner != null)
				{
					System.Type objType = propOwner.GetType();

					// Splits at the first dot only: "Address.City.Name" reads Address here and
					// recurses with "City.Name".
					var propNames = propName.Split(new[] { "." }, 2, StringSplitOptions.None);
					var propInfo = objType.GetProperty(propNames[0], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

					if (propInfo != null)
					{
						if (propInfo.CanRead)
						{
							value = propInfo.GetValue(propOwner, null);
							// A null intermediate stops the walk and returns null with no error
							// added.
							if (propNames.Length == 2 && value != null)
							{
								// The recursive call overwrites value, so a failed nested read
								// leaves whatever that call set.
								result.Check(TryGetValue(value, propNames[1], out value));
							}
						}
						else
							result.Add(new EVRIVIKPropertyBinderException(FConfigResources.PropertyCantBeRead, propName));
					}
					else
						result.Add(new EVRIVIKPropertyBinderException(FConfigResources.ObjectHasNoPropertyWithRequestedName, propName));
				}
				else
					result.Add(new EVRIVIKPropertyBinderException(FConfigResources.EmptyObjectReference));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
	}
}
