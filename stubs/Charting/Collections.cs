// Stand-in for the chart control (System.Windows.Forms.DataVisualization.Charting): Mono's own chart
// control throws NotImplementedException (and lacks Add(name) on Titles and Series), so GarroRen uses
// this plain one. Each collection takes Add(element) and Add(name), the latter returning the new element.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public abstract class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
	{
		private readonly Chart chart;
		private readonly Func<string, T> create;

		internal ChartNamedElementCollection(Chart chart, Func<string, T> create)
		{
			this.chart = chart;
			this.create = create;
		}

		public T Add(string name)
		{
			T element = create(name);
			Add(element);
			return element;
		}

		protected override void InsertItem(int index, T item)
		{
			item.Owner = chart;
			base.InsertItem(index, item);
			chart.Invalidate();
		}

		protected override void SetItem(int index, T item)
		{
			item.Owner = chart;
			base.SetItem(index, item);
			chart.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			chart.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			chart.Invalidate();
		}
	}

	public class SeriesCollection : ChartNamedElementCollection<Series>
	{
		internal SeriesCollection(Chart chart) : base(chart, name => new Series { Name = name }) { }
	}

	public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
	{
		internal ChartAreaCollection(Chart chart) : base(chart, name => new ChartArea { Name = name }) { }
	}

	/// <summary>As in the real control, Add(string) gives the title that text.</summary>
	public class TitleCollection : ChartNamedElementCollection<Title>
	{
		internal TitleCollection(Chart chart) : base(chart, text => new Title { Text = text }) { }
	}

	public class LegendCollection : ChartNamedElementCollection<Legend>
	{
		internal LegendCollection(Chart chart) : base(chart, name => new Legend { Name = name }) { }
	}
}
