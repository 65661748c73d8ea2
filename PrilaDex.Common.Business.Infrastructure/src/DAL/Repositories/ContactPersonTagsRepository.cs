using System.Diagnostics.CodeAnalysis;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// The Contact Person tags repository.
    /// </summary>
    /// <seealso cref="CommonTagsRepositoryBase" />
    [ExcludeFromCodeCoverage]
    public class ContactPersonTagsRepository : CommonTagsRepositoryBase<ContactPersonCardIndexDTO>
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPersonTagsRepository"/> class.
        /// </summary>
        /// <param name="tagRepository">The tag repository.</param>
        /// <param name="basUpdate">The BAS update.</param>
        public ContactPersonTagsRepository(
            ICachedTagsRepository tagRepository,
            IBasUpdateSubscription basUpdate
            )
                : base(tagRepository, basUpdate, "ContactPerson", "Common", "ContactPersons", "Marker")
        {
        }
    }
}
