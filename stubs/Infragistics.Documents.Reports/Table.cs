// Stands in for Infragistics.Documents.Reports.Report.Table as the PDF report uses it: tables with a header row
// repeated on each page, rows, cells with a share of the width, a background and per-side borders, and tables
// nested in cells. Written from our callers.
using System.Collections.Generic;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report.Table
{
    public interface ITable
    {
        /// <summary>The header row, written again at the top of each page the table runs onto.</summary>
        ITableRow Header { get; }
        /// <summary>The width, out of the page's; the whole width if unset.</summary>
        Width Width { get; set; }
        /// <summary>The borders of cells that set none; all black lines if unset.</summary>
        Borders Borders { get; set; }
        /// <summary>Space above and below; a left margin indents the table, which is centred without one.</summary>
        Margins Margins { get; }
        ITableRow AddRow();
    }

    public interface ITableRow
    {
        ITableCell AddCell();
    }

    public interface ITableCell
    {
        /// <summary>The cell's width, out of the row's; the cells without one share what is left.</summary>
        Width Width { get; set; }
        Brush Background { get; set; }
        Borders Borders { get; set; }
        IText AddText();
        ITable AddTable();
    }

    internal class TableContent : ITable
    {
        internal readonly List<RowContent> Rows = new List<RowContent>();
        private readonly RowContent m_Header = new RowContent();

        public ITableRow Header => m_Header;
        public Width Width { get; set; }
        public Borders Borders { get; set; }
        public Margins Margins { get; } = new Margins();

        public ITableRow AddRow()
        {
            var row = new RowContent();
            Rows.Add(row);
            return row;
        }

        /// <summary>The header row (if it has cells), then the rows.</summary>
        internal IEnumerable<(RowContent Row, bool IsHeader)> AllRows()
        {
            if (m_Header.Cells.Count > 0) yield return (m_Header, true);
            foreach (RowContent row in Rows) yield return (row, false);
        }
    }

    internal class RowContent : ITableRow
    {
        internal readonly List<CellContent> Cells = new List<CellContent>();

        public ITableCell AddCell()
        {
            var cell = new CellContent();
            Cells.Add(cell);
            return cell;
        }
    }

    internal class CellContent : Container, ITableCell
    {
        public Width Width { get; set; }
        public Brush Background { get; set; }
        public Borders Borders { get; set; }
    }
}
