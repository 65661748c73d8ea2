/*
 * Defines a closed set of dimension kinds, each pairing a Polish display label, a CLR type and a
 * DimensionTypes value. The constructor is private, so the static instances below are the only
 * ones. Get maps an enum value to its instance. AllTypes maps a CLR type to its instance, and
 * CDimension.DimType uses it to classify a dimension's stored CLR type.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.StructTree.Struct
{
	public class CDimensionType
	{
		private static readonly CDimensionType notusable = new CDimensionType("Nie używany", typeof(object), DimensionTypes.notusable);
		private static readonly CDimensionType logical = new CDimensionType("Prawda\\Fałsz", typeof(bool), DimensionTypes.logical);
		private static readonly CDimensionType text = new CDimensionType("Tekstowy", typeof(string), DimensionTypes.text);
		private static readonly CDimensionType date = new CDimensionType("Data", typeof(DateTime), DimensionTypes.date);
		private static readonly CDimensionType numeric = new CDimensionType("Numeryczny długi (int64)", typeof(long), DimensionTypes.numeric);
		private static readonly CDimensionType numericInt = new CDimensionType("Numeryczny standardowy (int32)", typeof(int), DimensionTypes.numericInt);
		private static readonly CDimensionType numericShort = new CDimensionType("Numeryczny krótki (int16)", typeof(short), DimensionTypes.numericShort);
		private static readonly CDimensionType numericFloat = new CDimensionType("Numeryczny zmiennoprzecinkowy", typeof(double), DimensionTypes.numericFloat);
		private static readonly CDimensionType money = new CDimensionType("Kwota", typeof(decimal), DimensionTypes.money);
		/// <summary>
		/// Dictionary dimensions are represented by the CElement type.
		/// </summary>
		private static readonly CDimensionType dict = new CDimensionType("Słownik", typeof(CElement), DimensionTypes.dict);
		private static readonly CDimensionType empty = new CDimensionType(string.Empty, typeof(object), DimensionTypes.empty);

		public static CDimensionType NotUsable { get { return notusable; } }
		public static CDimensionType Empty { get { return empty; } }
		public static CDimensionType Dict { get { return dict; } }

		/// <summary>
		/// A new dictionary is built on every read. Empty and notusable both use typeof(object),
		/// and only Empty is keyed here, so a dimension typed object is classified as Empty;
		/// notusable cannot be reached through this map.
		/// </summary>
		public static Dictionary<Type, CDimensionType> AllTypes { get { return new Dictionary<Type, CDimensionType> { { Empty.ClrType, empty }, { Dict.ClrType, dict }, { typeof(DateTime), date }, { typeof(bool), logical }, { typeof(decimal), money }, { typeof(Int64), numeric }, { typeof(Int32), numericInt }, { typeof(Int16), numericShort }, { typeof(double), numericFloat }, { typeof(string), text } }; } }

		public static CDimensionType Get(DimensionTypes typ)
		{
			switch (typ)
			{
				case DimensionTypes.date: return CDimensionType.date;
				case DimensionTypes.dict: return CDimensionType.dict;
				case DimensionTypes.empty: return CDimensionType.empty;
				case DimensionTypes.logical: return CDimensionType.logical;
				case DimensionTypes.money: return CDimensionType.money;
				case DimensionTypes.notusable: return CDimensionType.notusable;
				case DimensionTypes.numeric: return CDimensionType.numeric;
				case DimensionTypes.numericInt: return CDimensionType.numericInt;
				case DimensionTypes.numericShort: return CDimensionType.numericShort;
				case DimensionTypes.numericFloat: return CDimensionType.numericFloat;
				case DimensionTypes.text: return CDimensionType.text;
			}
			// Values not listed above return null, which the CDimension.DimType setter ignores.
			return null;
		}

		private string display;
		public string Display { get { return display; } set { display = value; } }
		private Type clrType;
		public Type ClrType { get { return clrType; } set { clrType = value; } }
		private DimensionTypes dimType;
		public DimensionTypes DimType { get { return dimType; } set { dimType = value; } }

		private CDimensionType(string d, Type t, DimensionTypes dt) { display = d; clrType = t; dimType = dt; }

		/// <summary>
		/// The display label is what lists and combo boxes show for the kind.
		/// </summary>
		public override string ToString()
		{
			return display;
		}
	}
}
