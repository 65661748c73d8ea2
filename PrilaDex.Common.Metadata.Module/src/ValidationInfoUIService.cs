/*
 * Shows validation messages in a modal ValidationInfoControl dialog through the shell navigator,
 * passing the caller's focus-change and completion callbacks to the control. When the main window
 * is hidden it shows nothing and returns false.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View;
using PrilaDex.Navigation.Interfaces;
using System.Collections.Generic;
using System.Windows;
using System;

namespace PrilaDex.Common.Metadata.Module
{
    public class ValidationInfoUIService : IValidationInfoUIService
    {
        private readonly Lazy<IServiceFactory> _serviceFactory;
        private readonly Lazy<IShellNavigator2> _shellNavigator;
        private readonly Lazy<IRuntimeContext> _runtimeContext;
        private bool IsSilentMode => !_runtimeContext.Value.IsMainWindowVisible;

        public ValidationInfoUIService(Lazy<IServiceFactory> serviceFactory, 
									   Lazy<IShellNavigator2> shellNavigator,
									   Lazy<IRuntimeContext> runtimeContext)
		{
			_serviceFactory = serviceFactory;
			_shellNavigator = shellNavigator;
			_runtimeContext = runtimeContext;
		}

		/// <summary>
		/// The control receives the messages, callbacks, display mode and sort order before it
		/// opens; the dialog has a fixed 450 x 400 size in MetroFrame layout, and the navigator's
		/// result is returned unchanged.
		/// </summary>
		public bool? Show(List<DataFieldMessage> messages, Action<XPath> changeFocus, Action<MessageResult> validationInfoFinished, bool displayInformationOnly, string title, MessagesSortOrder orderType = MessagesSortOrder.None)
		{
            if(IsSilentMode)
                return false;

			ValidationInfoControl messageControl = _serviceFactory.Value.Resolve<ValidationInfoControl>();
			messageControl.LoadData(messages, changeFocus, validationInfoFinished, displayInformationOnly, orderType);

			OpenViewParams openViewParams = new OpenViewParams()
			{
				Size = new Size(450, 400),
				Title = title,
				WindowLayoutType = App.Interfaces.Enums.WindowLayoutType.MetroFrame
			};

			bool? result = _shellNavigator.Value.ShowDialog(messageControl, openViewParams);

			return result;
		}
    }
}
