namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for FinalResultReport.
    /// </summary>
    public class FinalResultReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public FinalResultReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "FinalResultReport.rpt";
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
                return "CymeVan.FinalResultReport.rpt";
            }
            set
            {
            }
        }
    }
}
