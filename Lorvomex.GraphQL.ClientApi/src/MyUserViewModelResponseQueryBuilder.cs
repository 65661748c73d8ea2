using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class MyUserViewModelResponseQueryBuilder : GraphQlQueryBuilder<MyUserViewModelResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "MyUserViewModelResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        /// <summary>
        /// Example: WithFirstName().WithLastName("surname") hands the base FirstName with a null
        /// alias and LastName with the alias surname.
        /// </summary>
        public MyUserViewModelResponseQueryBuilder WithFirstName(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FirstName", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptFirstName()
		{
			return ExceptField("FirstName");
		}

        public MyUserViewModelResponseQueryBuilder WithLastName(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastName", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptLastName()
		{
			return ExceptField("LastName");
		}

        public MyUserViewModelResponseQueryBuilder WithPhoneNumber(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptPhoneNumber()
		{
			return ExceptField("PhoneNumber");
		}

        /// <summary>
        /// Email also appears on CurrentUserViewModel and TenantNipExistsQueryResponse; each
        /// builder sends its own "Email" literal for its own type.
        /// </summary>
        public MyUserViewModelResponseQueryBuilder WithEmail(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

        /// <summary>
        /// A skip or include directive given here applies only to UserDataCheckRequired; the other
        /// selected fields are unaffected.
        /// </summary>
        public MyUserViewModelResponseQueryBuilder WithUserDataCheckRequired(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserDataCheckRequired", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptUserDataCheckRequired()
		{
			return ExceptField("UserDataCheckRequired");
		}

        public MyUserViewModelResponseQueryBuilder WithImageUrl(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ImageUrl", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptImageUrl()
		{
			return ExceptField("ImageUrl");
		}

        /// <summary>
        /// MfaMethod and MfaPhoneNumber are separate scalars, so either can be selected or excluded
        /// without the other.
        /// </summary>
        public MyUserViewModelResponseQueryBuilder WithMfaMethod(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MfaMethod", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptMfaMethod()
		{
			return ExceptField("MfaMethod");
		}

        public MyUserViewModelResponseQueryBuilder WithMfaPhoneNumber(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MfaPhoneNumber", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public MyUserViewModelResponseQueryBuilder ExceptMfaPhoneNumber()
		{
			return ExceptField("MfaPhoneNumber");
		}

        /// <summary>
        /// Both base arguments are null; the instance is shaped only through the chained With and
        /// Except calls that follow.
        /// </summary>
        public MyUserViewModelResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Entry order matches the order of the With methods above, and no entry is marked
        /// IsComplex.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "FirstName",  },
        new GraphQlFieldMetadata { Name = "LastName",  },
        new GraphQlFieldMetadata { Name = "PhoneNumber",  },
        new GraphQlFieldMetadata { Name = "Email",  },
        new GraphQlFieldMetadata { Name = "UserDataCheckRequired",  },
        new GraphQlFieldMetadata { Name = "ImageUrl",  },
        new GraphQlFieldMetadata { Name = "MfaMethod",  },
        new GraphQlFieldMetadata { Name = "MfaPhoneNumber",  },
        };

        #endregion
    }
}
