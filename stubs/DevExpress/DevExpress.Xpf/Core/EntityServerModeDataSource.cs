// Stand-in for DevExpress.Xpf.Core.ServerMode.EntityServerModeDataSource (DevExpress WPF core): replaces the source
// that lets a grid query an Entity Framework IQueryable page by page; it holds the query (QueryableSource).
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Core.ServerMode
{
    public class EntityServerModeDataSource : DependencyObject
    {
        public static readonly DependencyProperty QueryableSourceProperty = DependencyProperty.Register("QueryableSource", typeof(IQueryable), typeof(EntityServerModeDataSource), new PropertyMetadata(null));

        public IQueryable QueryableSource
        {
            get { return (IQueryable)GetValue(QueryableSourceProperty); }
            set { SetValue(QueryableSourceProperty, value); }
        }
    }
}
