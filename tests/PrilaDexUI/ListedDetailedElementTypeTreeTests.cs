using System.Linq;
using System.Windows.Forms;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	public class ListedDetailedElementTypeTreeTests
	{
		/// <summary>A contractor type the user may not open.</summary>
		private class DisabledContractorType : ContractorType, IListedDetailedElementType
		{
			public new EnableState Enable => new EnableState { Enable = false, Reason = "Brak uprawnień" };
		}

		/// <summary>
		/// A tree already placed on a form is filled with one type the user may open and one the user may not: the
		/// disabled one is greyed with its reason and cannot be selected.
		/// </summary>
		[Fact]
		public void ADisabledTypeAddedToAPlacedTreeCannotBeSelected()
		{
			using (Form form = new Form())
			{
				ListedDetailedElementTypeTree tree = new ListedDetailedElementTypeTree { Dock = DockStyle.Fill };
				form.Controls.Add(tree);
				form.Show();
				Application.DoEvents();

				tree.AddElements(new IListedDetailedElementType[] { new ContractorType(), new DisabledContractorType() });
				TreeView view = tree.Controls.OfType<TreeView>().Single();
				TreeNode disabled = view.Nodes.Cast<TreeNode>().Single(n => n.Tag is DisabledContractorType);
				view.SelectedNode = disabled;

				Assert.Equal("Brak uprawnień", disabled.ToolTipText);
				Assert.NotSame(disabled, view.SelectedNode);
			}
		}
	}
}
