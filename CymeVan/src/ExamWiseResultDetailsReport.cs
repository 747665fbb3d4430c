namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for ExamWiseResultDetailsReport.
    /// </summary>
    public class ExamWiseResultDetailsReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public ExamWiseResultDetailsReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "ExamWiseResultDetailsReport.rpt";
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
                return "CymeVan.ExamWiseResultDetailsReport.rpt";
            }
            set
            {
            }
        }
    }
}
