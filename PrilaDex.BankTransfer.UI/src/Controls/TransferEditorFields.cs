using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace PrilaDex.BankTransfer.UI.Controls
{
	/// <summary>
	/// Lays out the rows the transfer editors share: a caption and an editor bound both ways to a member
	/// of the editor's binding source (the document itself or its control data), and the payer and
	/// recipient groups every transfer kind shows.
	/// </summary>
	internal static class TransferEditorFields
	{
		/// <summary>Height of one row of a group.</summary>
		internal const int RowHeight = 26;

		/// <summary>Left edge of the editors, right of their captions.</summary>
		internal const int EditorLeft = 85;

		/// <summary>
		/// Adds the caption at (x, y) and the editor right of it, bound to member of source; the value
		/// is written back on every change (OnPropertyChanged), as the currency editor binds its fields.
		/// </summary>
		internal static T Add<T>( Control group, string caption, T editor, string name, BindingSource source, string member, int x, int y, int width, string format = null, int captionWidth = EditorLeft - 8 )
			where T : BaseEdit
		{
			LabelControl label = new LabelControl();
			label.Location = new Point( x, y + 3 );
			label.Name = name + "Label";
			label.Text = caption;
			group.Controls.Add( label );

			editor.Name = name;
			editor.Location = new Point( x + captionWidth, y );
			editor.Size = new Size( width, 20 );
			editor.EnterMoveNextControl = true;
			editor.TabIndex = group.Controls.Count;
			Binding binding = new Binding( "EditValue", source, member, true, DataSourceUpdateMode.OnPropertyChanged, null, format );
			// An empty editor holds DBNull; the member gets its type's empty value instead (null for a string, zero
			// for an amount), so the document's own checks judge it.
			binding.Parse += ( sender, e ) => { if ( e.Value is System.DBNull ) e.Value = e.DesiredType.IsValueType ? System.Activator.CreateInstance( e.DesiredType ) : null; };
			editor.DataBindings.Add( binding );
			group.Controls.Add( editor );
			return editor;
		}

		/// <summary>A group filling its cell of the editor's table.</summary>
		internal static GroupBox Group( string name, string text )
		{
			GroupBox group = new GroupBox();
			group.Dock = DockStyle.Fill;
			group.Margin = new Padding( 5 );
			group.Padding = new Padding( 5 );
			group.Name = name;
			group.Text = text;
			return group;
		}

		/// <summary>
		/// The payer's account, name and address, bound to the control data (BankTransferControlData);
		/// returns the account editor, which gets the focus on a new document.
		/// </summary>
		internal static ButtonEdit AddPrincipal( Control group, BindingSource data )
		{
			ButtonEdit account = Add( group, "Nr rachunku:", new ButtonEdit(), "PrincipalAccount", data, "PrincipalAccount", 8, 24, 330 );
			account.Properties.MaxLength = 35;
			Add( group, "Nazwa:", new TextEdit(), "PrincipalName", data, "PrincipalName", 8, 24 + RowHeight, 330 ).Properties.MaxLength = 200;
			Add( group, "Ulica:", new TextEdit(), "PrincipalStreet", data, "PrincipalStreet", 8, 24 + 2 * RowHeight, 330 ).Properties.MaxLength = 70;
			Add( group, "Kod pocztowy:", new TextEdit(), "PrincipalPostCode", data, "PrincipalPostCode", 8, 24 + 3 * RowHeight, 60 ).Properties.MaxLength = 6;
			Add( group, "Miejscowość:", new TextEdit(), "PrincipalPlace", data, "PrincipalPlace", 146, 24 + 3 * RowHeight, 189 ).Properties.MaxLength = 70;
			return account;
		}

		/// <summary>The recipient's name, account and address, bound to the control data.</summary>
		internal static void AddRecipient( Control group, BindingSource data )
		{
			Add( group, "Nazwa:", new ButtonEdit(), "RecipientName", data, "RecipientName", 8, 24, 330 ).Properties.MaxLength = 200;
			Add( group, "Nr rachunku:", new ButtonEdit(), "RecipientAccount", data, "RecipientAccount", 8, 24 + RowHeight, 330 ).Properties.MaxLength = 35;
			Add( group, "Ulica:", new TextEdit(), "RecipientStreet", data, "RecipientStreet", 8, 24 + 2 * RowHeight, 330 ).Properties.MaxLength = 70;
			Add( group, "Kod pocztowy:", new TextEdit(), "RecipientPostCode", data, "RecipientPostCode", 8, 24 + 3 * RowHeight, 60 ).Properties.MaxLength = 6;
			Add( group, "Miejscowość:", new TextEdit(), "RecipientPlace", data, "RecipientPlace", 146, 24 + 3 * RowHeight, 189 ).Properties.MaxLength = 70;
		}

		/// <summary>
		/// Amount and realization date, bound to the document as the currency editor binds them (the
		/// amount's caption tells the document's currency), and the state's title from the control data.
		/// </summary>
		internal static void AddPayment( Control group, BindingSource document, BindingSource data, int y )
		{
			CalcEdit amount = Add( group, "Kwota:", new CalcEdit(), "Amount", document, "Amount", 8, y, 116, "N2" );
			amount.Properties.Precision = 2;
			amount.Properties.Mask.EditMask = "n2";
			amount.Properties.Mask.UseMaskAsDisplayFormat = true;
			Control amountLabel = group.Controls[group.Controls.IndexOf( amount ) - 1];
			amountLabel.DataBindings.Add( new Binding( "Text", data, "CurrencyLabelText", true, DataSourceUpdateMode.Never, "Kwota (PLN):" ) );

			Add( group, "Termin realizacji:", new DateEdit(), "Date", document, "RealizationDate", 260, y, 110, "d", 100 );

			LabelControl state = new LabelControl();
			state.Appearance.Font = new Font( "Tahoma", 11.25F, FontStyle.Bold );
			state.Appearance.ForeColor = Color.DimGray;
			state.Location = new Point( 520, y );
			state.Name = "State";
			state.DataBindings.Add( new Binding( "Text", data, "StateName", true, DataSourceUpdateMode.Never, string.Empty ) );
			group.Controls.Add( state );
		}
	}
}
