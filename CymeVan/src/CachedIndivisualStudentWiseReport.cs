/*
 * Gives Crystal Reports a cacheable factory for IndivisualStudentWiseReport. CreateReport builds a
 * new report document each time and hands it this component's Site. The cache settings are fixed
 * getters whose setters throw away any assigned value, and no custom cache key is ever produced.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace CymeVan
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedIndivisualStudentWiseReport : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedIndivisualStudentWiseReport()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The setter ignores the value, so IsCacheable stays true whatever a designer or
            // caller assigns.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            // Assignments are dropped, so database logon info is never shared.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // The timeout is always the library's default constant; setting it has no effect.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            IndivisualStudentWiseReport rpt = new IndivisualStudentWiseReport();
            // Passing on the Site lets the new report use the same container services as this
            // component.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Always returns null and never reads the request.
            string key = null;
            return key;
        }
    }
}
