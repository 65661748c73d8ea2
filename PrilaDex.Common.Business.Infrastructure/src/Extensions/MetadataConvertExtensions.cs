using System.Collections;
using System.Linq;
using System.Reflection;

namespace PrilaDex.Common.Business.Infrastructure.Extensions
{
    /// <summary>
    /// Klasa przedłużeń wykonujących konwersję obiektów wymiany metadanych na obiekty do wykorzystania lokalnie.
    /// </summary>
    public static class MetadataConvertExtensions
    {
        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Identifier"/> na <see cref="Interfaces.Common.Identifier"/>.
        /// </summary>
        /// <param name="obj">Obiekt <see cref="Metadata.API.DTO.Identifier"/>.</param>
        /// <returns>Obiekt wynikowy.</returns>
        public static Interfaces.Common.Identifier MetadataConvert(this Metadata.API.DTO.Identifier obj) => new Interfaces.Common.Identifier(obj.Id, obj.Guid);

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Interfaces.Common.Identifier"/> na <see cref="Metadata.API.DTO.Identifier"/>.
        /// </summary>
        /// <param name="obj">Obiekt <see cref="Interfaces.Common.Identifier"/>.</param>
        /// <returns>Obiekt wynikowy.</returns>
        public static Metadata.API.DTO.Identifier MetadataConvert(this Interfaces.Common.Identifier obj) => new Metadata.API.DTO.Identifier(obj.Id, obj.Guid);


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Dictionary"/> do lokalnego DTO <see cref="Interfaces.Dictionaries.DTO.Dictionary"/>.
        /// </summary>
        /// <param name="obj">Słownik do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Dictionaries.DTO.Dictionary"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Dictionaries.DTO.Dictionary MetadataConvert(this Metadata.API.DTO.Dictionary obj) => (Interfaces.Dictionaries.DTO.Dictionary)CopyProperties(obj, new Interfaces.Dictionaries.DTO.Dictionary());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Dictionaries.DTO.Dictionary"/> do DTO <see cref="Metadata.API.DTO.Dictionary"/>.
        /// </summary>
        /// <param name="obj">Słownik do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Dictionary"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.Dictionary MetadataConvert(this Interfaces.Dictionaries.DTO.Dictionary obj) => (Metadata.API.DTO.Dictionary)CopyProperties(obj, new Metadata.API.DTO.Dictionary());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Classification"/> do lokalnego DTO <see cref="Interfaces.Classifications.DTO.Classification"/>.
        /// </summary>
        /// <param name="obj">Klasyfikacja  do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Classifications.DTO.Classification"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Classifications.DTO.Classification MetadataConvert(this Metadata.API.DTO.Classification obj) => (Interfaces.Classifications.DTO.Classification)CopyProperties(obj, new Interfaces.Classifications.DTO.Classification());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Classifications.DTO.Classification"/> do DTO  <see cref="Metadata.API.DTO.Classification"/>.
        /// </summary>
        /// <param name="obj">Klasyfikacja  do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Classification"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.Classification MetadataConvert(this Interfaces.Classifications.DTO.Classification obj) => (Metadata.API.DTO.Classification)CopyProperties(obj, new Metadata.API.DTO.Classification());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.ClassificationDefinition"/> do lokalnego DTO <see cref="Interfaces.Classifications.DTO.ClassificationDefinition"/>.
        /// </summary>
        /// <param name="obj">Wzorzec klasyfikacji  do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Classifications.DTO.ClassificationDefinition"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Classifications.DTO.ClassificationDefinition MetadataConvert(this Metadata.API.DTO.ClassificationDefinition obj)
        {
            var result = (Interfaces.Classifications.DTO.ClassificationDefinition)CopyProperties(obj, new Interfaces.Classifications.DTO.ClassificationDefinition());

            if (obj.ClassificationDimensions != null)
            {
                var lst = new System.Collections.Generic.List<Interfaces.Classifications.DTO.ClassificationDimension>();
                foreach (var item in obj.ClassificationDimensions)
                    lst.Add(item.MetadataConvert());

                result.ClassificationDimensions = lst;
            }

            return result;
        }

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Classifications.DTO.ClassificationDefinition"/> do DTO  <see cref="Metadata.API.DTO.ClassificationDefinition"/>.
        /// </summary>
        /// <param name="obj">Wzorzec klasyfikacji  do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.ClassificationDefinition"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.ClassificationDefinition MetadataConvert(this Interfaces.Classifications.DTO.ClassificationDefinition obj)
        {
            var result = (Metadata.API.DTO.ClassificationDefinition)CopyProperties(obj, new Metadata.API.DTO.ClassificationDefinition());

            if (obj.ClassificationDimensions != null)
            {
                var lst = new System.Collections.Generic.List<Metadata.API.DTO.ClassificationDimension>();
                foreach (var item in obj.ClassificationDimensions)
                    lst.Add(item.MetadataConvert());

                result.ClassificationDimensions = lst;
            }
            return result;
        }

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.ClassificationDimension"/> do lokalnego DTO <see cref="Interfaces.Classifications.DTO.ClassificationDimension"/>.
        /// </summary>
        /// <param name="obj">Klasyfikacja do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Classifications.DTO.ClassificationDimension"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Classifications.DTO.ClassificationDimension MetadataConvert(this Metadata.API.DTO.ClassificationDimension obj) => (Interfaces.Classifications.DTO.ClassificationDimension)CopyProperties(obj, new Interfaces.Classifications.DTO.ClassificationDimension());

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Interfaces.Classifications.DTO.ClassificationDimension"/> do DTO <see cref="Metadata.API.DTO.ClassificationDimension"/>.
        /// </summary>
        /// <param name="obj">Klasyfikacja do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.ClassificationDimension"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.ClassificationDimension MetadataConvert(this Interfaces.Classifications.DTO.ClassificationDimension obj) => (Metadata.API.DTO.ClassificationDimension)CopyProperties(obj, new Metadata.API.DTO.ClassificationDimension());

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Dimension"/> do lokalnego DTO <see cref="Interfaces.Classifications.DTO.Dimension"/>.
        /// </summary>
        /// <param name="obj">Wymiar do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Classifications.DTO.Dimension"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Classifications.DTO.Dimension MetadataConvert(this Metadata.API.DTO.Dimension obj) => (Interfaces.Classifications.DTO.Dimension)CopyProperties(obj, new Interfaces.Classifications.DTO.Dimension());

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Interfaces.Classifications.DTO.Dimension"/> do DTO <see cref="Metadata.API.DTO.Dimension"/>.
        /// </summary>
        /// <param name="obj">Wymiar do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Dimension"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.Dimension MetadataConvert(this Interfaces.Classifications.DTO.Dimension obj) => (Metadata.API.DTO.Dimension)CopyProperties(obj, new Metadata.API.DTO.Dimension());


        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.DimensionValue"/> do lokalnego DTO <see cref="Interfaces.Classifications.DTO.DimensionValue"/>.
        /// </summary>
        /// <param name="obj">Wartość wymiaru do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Classifications.DTO.DimensionValue"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Classifications.DTO.DimensionValue MetadataConvert(this Metadata.API.DTO.DimensionValue obj) => (Interfaces.Classifications.DTO.DimensionValue)CopyProperties(obj, new Interfaces.Classifications.DTO.DimensionValue());

        /// <summary>
        /// Metoda wykonuje konwersję klasy <see cref="Interfaces.Classifications.DTO.DimensionValue"/> do DTO <see cref="Metadata.API.DTO.DimensionValue"/>.
        /// </summary>
        /// <param name="obj">Wartość wymiaru do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.DimensionValue"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.DimensionValue MetadataConvert(this Interfaces.Classifications.DTO.DimensionValue obj) => (Metadata.API.DTO.DimensionValue)CopyProperties(obj, new Metadata.API.DTO.DimensionValue());



        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Dictionaries.DTO.DictionaryElement"/> do DTO <see cref="Metadata.API.DTO.DictionaryElement"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.DictionaryElement"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.DictionaryElement MetadataConvert(this Interfaces.Dictionaries.DTO.DictionaryElement obj)
        {
            var result = (Metadata.API.DTO.DictionaryElement)CopyProperties(obj, new Metadata.API.DTO.DictionaryElement());

            if (obj.ExtendedAttributes != null)
            {
                var lst = new System.Collections.Generic.List<Metadata.API.DTO.ExAttribute>();
                foreach (var item in obj.ExtendedAttributes)
                    lst.Add(item.MetadataConvert());

                result.ExtendedAttributes = lst.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Lorvomex.Common.StructTree.Struct.IExAttribute"/> do DTO <see cref="Metadata.API.DTO.ExAttribute"/>.
        /// </summary>
        /// <param name="obj">Rozszerzony atrybut do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.ExAttribute"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.ExAttribute MetadataConvert(this Lorvomex.Common.StructTree.Struct.IExAttribute obj) => (Metadata.API.DTO.ExAttribute)CopyProperties(obj, new Metadata.API.DTO.ExAttribute());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.Repositories.ElementChangedEventArgs"/> do DTO <see cref="Interfaces.Dictionaries.Repositories.ElementChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Dictionaries.Repositories.ElementChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Dictionaries.Repositories.ElementChangedEventArgs MetadataConvert(this Metadata.API.Repositories.ElementChangedEventArgs obj) => (Interfaces.Dictionaries.Repositories.ElementChangedEventArgs)CopyProperties(obj, new Interfaces.Dictionaries.Repositories.ElementChangedEventArgs());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Dictionaries.Repositories.ElementChangedEventArgs"/> do DTO <see cref="Metadata.API.Repositories.ElementChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.Repositories.ElementChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.Repositories.ElementChangedEventArgs MetadataConvert(this Interfaces.Dictionaries.Repositories.ElementChangedEventArgs obj) => (Metadata.API.Repositories.ElementChangedEventArgs)CopyProperties(obj, new Metadata.API.Repositories.ElementChangedEventArgs());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.Repositories.DictionaryChangedEventArgs"/> do DTO <see cref="Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs MetadataConvert(this Metadata.API.Repositories.DictionaryChangedEventArgs obj) => (Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs)CopyProperties(obj, new Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs"/> do DTO <see cref="Metadata.API.Repositories.DictionaryChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.Repositories.DictionaryChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.Repositories.DictionaryChangedEventArgs MetadataConvert(this Interfaces.Dictionaries.Repositories.DictionaryChangedEventArgs obj) => (Metadata.API.Repositories.DictionaryChangedEventArgs)CopyProperties(obj, new Metadata.API.Repositories.DictionaryChangedEventArgs());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Company.CompanyData"/> do DTO <see cref="PrilaDex.Company.Interfaces.DTO.CompanyData"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Company.Interfaces.DTO.CompanyData"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Company.Interfaces.DTO.CompanyData MetadataConvert(this Metadata.API.DTO.Company.CompanyData obj) => (PrilaDex.Company.Interfaces.DTO.CompanyData)CopyProperties(obj, new PrilaDex.Company.Interfaces.DTO.CompanyData());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Company.Interfaces.DTO.CompanyData"/> do DTO <see cref="Metadata.API.DTO.Company.CompanyData"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Company.CompanyData"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.Company.CompanyData MetadataConvert(this PrilaDex.Company.Interfaces.DTO.CompanyData obj) => (Metadata.API.DTO.Company.CompanyData)CopyProperties(obj, new Metadata.API.DTO.Company.CompanyData());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Company.Interfaces.DTO.BankAccount"/> do DTO <see cref="Metadata.API.DTO.Company.BankAccount"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Company.BankAccount"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.DTO.Company.BankAccount MetadataConvert(this PrilaDex.Company.Interfaces.DTO.BankAccount obj) => (PrilaDex.Common.Metadata.API.DTO.Company.BankAccount)CopyProperties(obj, new PrilaDex.Common.Metadata.API.DTO.Company.BankAccount());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Company.BankAccount"/> do DTO <see cref="PrilaDex.Company.Interfaces.DTO.BankAccount"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Company.Interfaces.DTO.BankAccount"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Company.Interfaces.DTO.BankAccount MetadataConvert(this PrilaDex.Common.Metadata.API.DTO.Company.BankAccount obj) => (PrilaDex.Company.Interfaces.DTO.BankAccount)CopyProperties(obj, new PrilaDex.Company.Interfaces.DTO.BankAccount());




        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Company.Interfaces.DTO.Address"/> do DTO <see cref="Metadata.API.DTO.Company.Address"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Company.Address"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.DTO.Company.Address MetadataConvert(this PrilaDex.Company.Interfaces.DTO.Address obj) => (PrilaDex.Common.Metadata.API.DTO.Company.Address)CopyProperties(obj, new PrilaDex.Common.Metadata.API.DTO.Company.Address());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Common.Metadata.API.DTO.Company.Address"/> do DTO <see cref="PrilaDex.Company.Interfaces.DTO.Address"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Company.Interfaces.DTO.Address"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Company.Interfaces.DTO.Address MetadataConvert(this PrilaDex.Common.Metadata.API.DTO.Company.Address obj) => (PrilaDex.Company.Interfaces.DTO.Address)CopyProperties(obj, new PrilaDex.Company.Interfaces.DTO.Address());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Company.Interfaces.DTO.TeleITContact"/> do DTO <see cref="Metadata.API.DTO.Company.TeleITContact"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Company.TeleITContact"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.DTO.Company.TeleITContact MetadataConvert(this PrilaDex.Company.Interfaces.DTO.TeleITContact obj) => (PrilaDex.Common.Metadata.API.DTO.Company.TeleITContact)CopyProperties(obj, new PrilaDex.Common.Metadata.API.DTO.Company.TeleITContact());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Company.TeleITContact"/> do DTO <see cref="PrilaDex.Company.Interfaces.DTO.TeleITContact"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Company.Interfaces.DTO.TeleITContact"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Company.Interfaces.DTO.TeleITContact MetadataConvert(this PrilaDex.Common.Metadata.API.DTO.Company.TeleITContact obj) => (PrilaDex.Company.Interfaces.DTO.TeleITContact)CopyProperties(obj, new PrilaDex.Company.Interfaces.DTO.TeleITContact());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.Events.CompanyDataChangedEventArgs"/> do DTO <see cref="PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs MetadataConvert(this PrilaDex.Common.Metadata.API.Events.CompanyDataChangedEventArgs obj) => (PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs)CopyProperties(obj, new PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs(obj.OriginalVersion.MetadataConvert(), obj.NewVersion.MetadataConvert()));

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs"/> do DTO <see cref="Metadata.API.Events.CompanyDataChangedEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.Events.CompanyDataChangedEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.Events.CompanyDataChangedEventArgs MetadataConvert(this PrilaDex.Company.Interfaces.Events.CompanyDataChangedEventArgs obj) => (PrilaDex.Common.Metadata.API.Events.CompanyDataChangedEventArgs)CopyProperties(obj, new PrilaDex.Common.Metadata.API.Events.CompanyDataChangedEventArgs(obj.OriginalVersion.MetadataConvert(), obj.NewVersion.MetadataConvert()));



        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.Operation"/> do lokalnego DTO <see cref="PrilaDex.Users.Interfaces.DTO.Operation"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Users.Interfaces.DTO.Operation"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Users.Interfaces.DTO.Operation MetadataConvert(this Metadata.API.DTO.Operation obj) => (PrilaDex.Users.Interfaces.DTO.Operation)CopyProperties(obj, new PrilaDex.Users.Interfaces.DTO.Operation());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Users.Interfaces.DTO.Operation"/> do DTO <see cref="Metadata.API.DTO.Operation"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.Operation"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.Operation MetadataConvert(this PrilaDex.Users.Interfaces.DTO.Operation obj) => (Metadata.API.DTO.Operation)CopyProperties(obj, new Metadata.API.DTO.Operation());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.OperationId"/> do lokalnego DTO <see cref="PrilaDex.Users.Interfaces.DTO.OperationId"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Users.Interfaces.DTO.OperationId"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Users.Interfaces.DTO.OperationId MetadataConvert(this Metadata.API.DTO.OperationId obj)
        {
            if (obj.Id is int)
                return new PrilaDex.Users.Interfaces.DTO.OperationId((int)obj.Id);
            if (obj.Id is System.Guid)
                return new PrilaDex.Users.Interfaces.DTO.OperationId((System.Guid)obj.Id);
            return new PrilaDex.Users.Interfaces.DTO.OperationId(obj.Id as string);
        }

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Users.Interfaces.DTO.OperationId"/> do DTO <see cref="Metadata.API.DTO.OperationId"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.OperationId"/> na podstawie <paramref name="obj"/>.</returns>
        public static Metadata.API.DTO.OperationId MetadataConvert(this PrilaDex.Users.Interfaces.DTO.OperationId obj)
        {
            if (obj.Id is int)
                return new Metadata.API.DTO.OperationId((int)obj.Id);
            if (obj.Id is System.Guid)
                return new Metadata.API.DTO.OperationId((System.Guid)obj.Id);
            return new Metadata.API.DTO.OperationId(obj.Id as string);
        }

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.DTO.User"/> do lokalnego DTO <see cref="PrilaDex.Users.Interfaces.DTO.User"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Users.Interfaces.DTO.User"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Users.Interfaces.DTO.User MetadataConvert(this Metadata.API.DTO.User obj) => (PrilaDex.Users.Interfaces.DTO.User)CopyProperties(obj, new PrilaDex.Users.Interfaces.DTO.User());

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Users.Interfaces.DTO.User"/> do DTO <see cref="Metadata.API.DTO.User"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.DTO.User"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.DTO.User MetadataConvert(this PrilaDex.Users.Interfaces.DTO.User obj) => (PrilaDex.Common.Metadata.API.DTO.User)CopyProperties(obj, new PrilaDex.Common.Metadata.API.DTO.User());


        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="Metadata.API.Events.LoggingCancelEventArgs"/> do DTO <see cref="PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs MetadataConvert(this PrilaDex.Common.Metadata.API.Events.LoggingCancelEventArgs obj) => (PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs)CopyProperties(obj, new PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs(obj.User.MetadataConvert()));

        /// <summary>
        /// Motoda wykonuje konwersję klasy <see cref="PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs"/> do DTO <see cref="Metadata.API.Events.LoggingCancelEventArgs"/>.
        /// </summary>
        /// <param name="obj">Element słownika do skonwertowania.</param>
        /// <returns>Obiekt <see cref="Metadata.API.Events.LoggingCancelEventArgs"/> na podstawie <paramref name="obj"/>.</returns>
        public static PrilaDex.Common.Metadata.API.Events.LoggingCancelEventArgs MetadataConvert(this PrilaDex.Users.Interfaces.DTO.LoggingCancelEventArgs obj) => (PrilaDex.Common.Metadata.API.Events.LoggingCancelEventArgs)CopyProperties(obj, new PrilaDex.Common.Metadata.API.Events.LoggingCancelEventArgs(obj.User.MetadataConvert()));

        /// <summary>
        /// Kopiowanie wartości właściwości z jednego obiektu do drugiego.
        /// </summary>
        /// <param name="oFrom">Obiekt źródłowy.</param>
        /// <param name="oTo">Obiekt docelowy.</param>
        /// <returns>Wypełniony obiekt docelowy.</returns>
        private static object CopyProperties(object oFrom, object oTo)
        {
            foreach (var prop in oFrom.GetType().GetProperties())
            {
                if (prop.CanWrite)
                {
                    if (prop.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(prop.PropertyType))
                    {
                        var value = prop.GetValue(oFrom);
                        var method = typeof(MetadataConvertExtensions).GetMethods().Where(x => x.GetParameters().Length > 0 && (x.ReturnType == oTo.GetType().GetProperty(prop.Name)?.PropertyType && !x.Name.Equals("Equals"))).FirstOrDefault();
                        if (method != null && value != null)
                            value = method.Invoke(value, new object[] { value });

                        oTo.GetType().GetProperty(prop.Name)?.SetValue(oTo, value);
                    }
                    
                }
            }

            return oTo;
        }
    }
}
