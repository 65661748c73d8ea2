/*
 * Lookup variants of the server-mode drop-down. The base lookup adds grid columns from the options
 * and a nullability flag, and the int variant adds nothing. The refreshable variant adds a cache
 * id, popup behaviour switches and an optional search settings service, and saves the lookup
 * control's settings together with the filter settings.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.API.Events;
using DevExpress.Xpf.Grid;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using ServerModeLookup = PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls.ServerModeLookup;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Interfaces;
using DevExpress.Xpf.Grid.TreeList;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ServerModeLabelWithValueAndLookUpEdit : ServerModeLabelWithValueAndDropDownList
    {
        public SmartObservableCollection<DropDownColumn> Columns
        {
            get;
            internal set;
        }

        public ServerModeLabelWithValueAndLookUpEdit(
            string name,
            int? value,
            DataMetadataExt metadata,
            UIMetadata uiMetadata,
            UIItem parent,
            DropDownListOptions options,
            IServerModeQueryableSource source,
            ServerModePreloadedSource source2
        ) : base(name, value, metadata, uiMetadata, parent, options, source, source2)
        {
            // options must not be null, and its Columns are read once, at construction.
            Columns = new SmartObservableCollection<DropDownColumn>(options.Columns);
        }

        public bool IsNullable => this.Metadata.IsNullable;
    }

    public class ServerModeLabelWithIntValueAndLookUpEdit : ServerModeLabelWithValueAndLookUpEdit
    {
        public ServerModeLabelWithIntValueAndLookUpEdit(string name, int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, DropDownListOptions options, IServerModeQueryableSource source, ServerModePreloadedSource source2) : base(name, value, metadata, uiMetadata, parent, options, source, source2)
        {

        }
    }

    public class RefreshableServerModeLabelWithIntValueAndLookUpEdit : ServerModeLabelWithValueAndLookUpEdit, IRefreshableServerModeLabelWithValueAndDropDownList
    {
        /// <summary>
        /// Joins the metadata cache id and the data type with no separator, a null part counting as
        /// empty; for example "Orders" and "Customer" give "OrdersCustomer".
        /// </summary>
        public string CacheId => string.Join(string.Empty, UIMetadata?.DropDownListOptions?.CacheId, DataType);

        /// <summary>
        /// Defaults to true when the metadata or the option is missing, as LazyLoadingOnPopupOpen
        /// does; ReloadDataSourceOnPopupOpen defaults to false instead.
        /// </summary>
        public bool ShowRefreshDataSourceButton => UIMetadata?.DropDownListOptions?.ShowRefreshDataSourceButton ?? true;

        public object SearchSettingsService { get; private set; }

        public bool ReloadDataSourceOnPopupOpen => UIMetadata?.DropDownListOptions?.ReloadDataSourceOnPopupOpen ?? false;

        public bool ClearSearchStringOnPopupOpen => true;

        public bool LazyLoadingOnPopupOpen => UIMetadata?.DropDownListOptions?.LazyLoadingOnPopupOpen ?? true;

        public RefreshableServerModeLabelWithIntValueAndLookUpEdit(string name, int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, DropDownListOptions options, IServerModeQueryableSource source, ServerModePreloadedSource source2, ISearchColumnFilter searchColumnFilterService) : base(name, value, metadata, uiMetadata, parent, options, source, source2)
        {
            // The service is kept when ShowSearchSettingsButton is true or unset, and is null when
            // it is false.
            SearchSettingsService = (UIMetadata?.DropDownListOptions?.ShowSearchSettingsButton ?? true) ? searchColumnFilterService : null;
        }

        public override Dictionary<string, object> GetUserSettings()
        {
            // Filter settings from the base come first; a null result is replaced by an empty
            // dictionary before the dictionary is handed to ServerModeLookup.GetUserSettings with
            // CacheId.
            var settings = base.GetUserSettings();
            if (settings == null)
            {
                settings = new Dictionary<string, object>();
            }
            ServerModeLookup.GetUserSettings(this.CacheId, settings);
            return settings;
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            // The base applies the filter entries first, then the same dictionary goes to
            // ServerModeLookup under CacheId; settings must not be null.
            base.SetUserSettings(settings);
            ServerModeLookup.SetUserSettings(this.CacheId, settings);
        }
    }
}
