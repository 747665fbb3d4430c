namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for InstituteReport.
    /// </summary>
    public class InstituteReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public InstituteReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "InstituteReport.rpt";
            }
            set
            {
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                return "CymeVan.InstituteReport.rpt";
            }
            set
            {
            }
        }
    }
}
