namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for IndivisualStudentWiseReport.
    /// </summary>
    public class IndivisualStudentWiseReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public IndivisualStudentWiseReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "IndivisualStudentWiseReport.rpt";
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
                return "CymeVan.IndivisualStudentWiseReport.rpt";
            }
            set
            {
            }
        }
    }
}
