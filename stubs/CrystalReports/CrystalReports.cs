// Stand-in for the Crystal Reports runtime (CrystalDecisions.*), a report renderer that can't be had here.
// Only the members the project calls; the viewer shows the report's data set as grids.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>A report: holds the data set given to it, its page setup and its (layout-less) definitions.</summary>
    public class ReportDocument : System.ComponentModel.Component
    {
        private readonly List<ReportDocument> subreports = new List<ReportDocument>();
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly DataDefinition dataDefinition = new DataDefinition();
        private readonly ReportDefinition reportDefinition = new ReportDefinition();

        /// <summary>The data set last given to SetDataSource; null before that and after Close.</summary>
        public DataSet DataSource { get; private set; }
        public List<ReportDocument> Subreports { get { return subreports; } }
        public PrintOptions PrintOptions { get { return printOptions; } }
        public DataDefinition DataDefinition { get { return dataDefinition; } }
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
            foreach (ReportDocument sub in subreports) sub.SetDataSource(dataSet);
        }

        public void Close()
        {
            DataSource = null;
            foreach (ReportDocument sub in subreports) sub.Close();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class PrintOptions
    {
        public CrystalDecisions.Shared.PaperSize PaperSize { get; set; }
        public CrystalDecisions.Shared.PaperOrientation PaperOrientation { get; set; }
    }

    public class DataDefinition
    {
        private readonly FormulaFieldDefinitions formulaFields = new FormulaFieldDefinitions();
        public FormulaFieldDefinitions FormulaFields { get { return formulaFields; } }
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The report's formula fields by name (a report without a layout has none).</summary>
    public class FormulaFieldDefinitions : List<FormulaFieldDefinition>
    {
        public FormulaFieldDefinition this[string name]
        {
            get { return Find(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class ReportDefinition
    {
        private readonly List<Section> sections = new List<Section>();
        private readonly ReportObjects reportObjects = new ReportObjects();
        public List<Section> Sections { get { return sections; } }
        public ReportObjects ReportObjects { get { return reportObjects; } }
    }

    public class Section
    {
        public string Name { get; set; }
    }

    /// <summary>The report's layout objects by name; an unknown name gives null.</summary>
    public class ReportObjects : List<ReportObject>
    {
        public ReportObject this[string name]
        {
            get { return Find(o => o.Name == name); }
        }
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class ReportObject
    {
        private readonly ObjectFormat objectFormat = new ObjectFormat();
        public string Name { get; set; }
        public int Top { get; set; }
        public ObjectFormat ObjectFormat { get { return objectFormat; } }
    }

    public class TextObject : ReportObject { }
    public class FieldObject : ReportObject { }
    public class LineObject : ReportObject { }
}

namespace CrystalDecisions.Shared
{
    public enum PaperSize { DefaultPaperSize, PaperA4 }
    public enum PaperOrientation { DefaultPaperOrientation, Portrait, Landscape }
    public class ExportOptions { }
    public class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        System.TimeSpan CacheTimeOut { get; set; }
        CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
        string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly System.TimeSpan DEFAULT_TIMEOUT = System.TimeSpan.FromMinutes(10);
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None }

    /// <summary>Shows each table of the report's data set in a read-only grid.</summary>
    public class CrystalReportViewer : UserControl
    {
        private object reportSource;

        public int ActiveViewIndex { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowCopyButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool ShowProgress { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                Controls.Clear();
                var report = value as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                if (report == null || report.DataSource == null) return;
                // Added in reverse so the first table ends up on top (docked controls stack from the last added).
                for (int i = report.DataSource.Tables.Count - 1; i >= 0; i--)
                {
                    var grid = new DataGridView
                    {
                        Name = report.DataSource.Tables[i].TableName,
                        Dock = report.DataSource.Tables.Count == 1 ? DockStyle.Fill : DockStyle.Top,
                        ReadOnly = true,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        DataSource = report.DataSource.Tables[i]
                    };
                    grid.DataError += (s, e) => e.ThrowException = false;
                    Controls.Add(grid);
                }
            }
        }
    }
}
