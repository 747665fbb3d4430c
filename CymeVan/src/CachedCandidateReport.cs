/*
 * A Crystal Reports cache wrapper for CandidateReport. It tells the engine the report may be
 * cached, does not share database logon info, and uses the library's default timeout. The property
 * setters ignore assignments, so these values never change. CreateReport builds a fresh
 * CandidateReport tied to this component's Site.
 */
namespace CymeVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    
	[ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCandidateReport : Component, ICachedReport
    {
        
        public CachedCandidateReport()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // If everything in the report is serializable, then return a
                // True as this class is serializable.
                return true;
            }
            // Assignments are ignored; the getter always returns true.
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            CandidateReport rpt = new CandidateReport();
            // Passing Site on gives the new report the same design-time container as this
            // component.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            String key = null;
            // A return value of null will make "the ReportName" the cache key.
            return key;
        }
    }
}
