/*
 * Settable holder for a form state change, implementing IFormStateInfo.
 */
using PrilaDex.Common.Metadata.API.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public class FormStateInfo : IFormStateInfo
    {
		public FormStateChange State { get; set; }
	}
}
