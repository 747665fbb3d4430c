/*
 * Sets A4 paper and one fixed orientation, portrait or landscape, on a Crystal Reports document
 * and on every report in its Subreports collection.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CymeVan
{
    class ReportPageDesignSettings
    {
        public static void SetReportPageSettingsPortrait(ReportDocument report)
        {

            // Each subreport has its own print options, so each is set here; with no subreports
            // the loop does nothing and only the main report changes.
            foreach (ReportDocument subReport in report.Subreports)
            {
                subReport.PrintOptions.PaperSize = PaperSize.PaperA4;
                subReport.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
            }
            report.PrintOptions.PaperSize = PaperSize.PaperA4;
            report.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
        }

        public static void SetReportPageSettingsLandscape(ReportDocument report)
        {

            // These steps match the portrait method except for the orientation value.
            foreach (ReportDocument subReport in report.Subreports)
            {
                subReport.PrintOptions.PaperSize = PaperSize.PaperA4;
                subReport.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
            }
            report.PrintOptions.PaperSize = PaperSize.PaperA4;
            report.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
        }
    }
}
