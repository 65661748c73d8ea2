using System;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Exceptions
{
	/// <summary>
	/// Exception thrown to break the "ValueChanged Loop".
	/// <para>
	/// The <see cref="BreakValueChangedException"/> is thrown on "TextFieldItem" property set "Value". Normally setting the Value
	/// will call "ItemChangedHandler" which will check the new UI item Value. If the new value is valid the command FormStateMachine.UpdateData will be called.
	/// If the validation succeed FormStateMachine.UpdateData will raise the IsDirty property changed event on the FormData object. Now we can go to two scenarios...
	/// Scenario 1:
	/// On the IsDirty property changed event the UpdateDataBindings method will be called and all UI Items will be recalculated, including the previously (directly) changed item
	/// The recalculation will cause the Value (of previously/directly changed item) to change, even though the UI value of the item might have had the same value in metadata!
	/// The following call sequence will happen: UITextField.Value -> ItemChangedHandler -> FormStateMachine.UpdateData -> FormDataBase.UpdateDataBindings -> void RefreshData while looping over DataMetadataExt 
	/// for all DataMetadataExt finding the appropriate UIItem and setting the fieldItem.Value to the same value as it was when FormStateMachine.UpdateData was called.
	/// This value is then transferred to normalizedValue which will cause PropertyChange event to be called and finally the FormStateMachine.UpdateData will be issued again for the edited item.
	/// Scenario 2:
	/// To break the possible loop caused by the call sequence in Scenario 1 we recognize the previously edited DataMetdataExt by comparing the XPath and Value properties
	/// (XPath and Value was saved in FormDataBase.UpdateDataBindings), and we throw the exception. Throwing the BreakValueChangedException will prevent the fieldItem to be set to
	/// the same value as were requested by FormStateMachine.UpdateData. The loop is broken and RefreshComplexData is finished.
	/// </para>
	/// </summary>
	internal class BreakValueChangedException : Exception
	{
		/// <summary>
		/// Saved new value.
		/// </summary>
		public object NewValue { get; set; }

		/// <summary>
		/// Saved XPath.
		/// </summary>
		public string XPath { get; set; }

		/// <summary>
		/// Carries no message; callers identify the edited item through XPath and NewValue.
		/// </summary>
		public BreakValueChangedException()
		{
		}
	}
}
